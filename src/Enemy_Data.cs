/*
 * Asset holding the starting health, contact damage and speed an Enemy copies at start.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Enemy", order = 1)]
public class Enemy_Data : ScriptableObject
{
	public float hp;
	public float damage;
	public float speed;
}
