/*
 * Powerup effect that heals the target by amount, capped at its maximum health.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Powerups/HealthBuff")]
public class HealthBuff : PowerupEffect
{
	public float amount;
	public override void Apply(GameObject target)
	{
		target.GetComponent<Health>().Heal(amount);
	}
}
