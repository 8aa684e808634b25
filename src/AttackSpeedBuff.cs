/*
 * Powerup effect that adds amount to both guns' fire rates on the target's Player_Shooting, which
 * shortens the wait between shots for each gun.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Powerups/AttackSpeedBuff")]
public class AttackSpeedBuff : PowerupEffect
{
	public float amount;
	public override void Apply(GameObject target)
	{
		target.GetComponent<Player_Shooting>().SetGun1FireRate(target.GetComponent<Player_Shooting>().GetGun1FireRate() + amount);
		target.GetComponent<Player_Shooting>().SetGun2FireRate(target.GetComponent<Player_Shooting>().GetGun2FireRate() + amount);
	}
}
