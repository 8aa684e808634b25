/*
 * Pickup that applies its effect asset to the player on contact; Destroy is deferred, so Apply
 * still runs.
 */
using UnityEngine;
public class Powerup : MonoBehaviour
{
	public PowerupEffect powerupEffect;
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag("Player"))
		{
			Destroy(gameObject);
			powerupEffect.Apply(collision.gameObject);
		}
	}
}
