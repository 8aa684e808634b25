/*
 * Powerup effect that adds amount to the target's movement speed.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "Powerups/SpeedBuff")]
public class SpeedBuff : PowerupEffect
{
	public float amount;
	public override void Apply(GameObject target)
	{
		target.GetComponent<Player_Movement>().SpeedUp(amount);
	}
}
