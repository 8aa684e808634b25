/*
 * Base for powerup assets; each subclass changes the target object in Apply.
 */
using UnityEngine;
public abstract class PowerupEffect : ScriptableObject
{
	public abstract void Apply(GameObject target);
}
