/*
 * Powerup effect that adds amount to both guns' damage bonus on the target's Player_Shooting,
 * raising the damage of every later shot.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Powerups/DamageBuff")]
public class DamageBuff : PowerupEffect
{
	public float amount;
	public override void Apply(GameObject target)
	{
		target.GetComponent<Player_Shooting>().SetGun1Damage(target.GetComponent<Player_Shooting>().GetGun1Damage() + amount);
		target.GetComponent<Player_Shooting>().SetGun2Damage(target.GetComponent<Player_Shooting>().GetGun2Damage() + amount);
	}
}
