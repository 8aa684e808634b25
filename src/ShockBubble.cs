/*
 * Pickup that switches the player's first gun to shock bubble, setting its fire rate to 10 shots
 * per second.
 */
using UnityEngine;
public class ShockBubble : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag("Player"))
		{
			collision.GetComponent<Player_Shooting>().SetActiveGun1ShockBubble();
			Destroy(gameObject);
		}
	}
}
