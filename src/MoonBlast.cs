/*
 * Pickup that switches the player's first gun to moon blast, resetting its fire rate, then removes
 * itself.
 */
using UnityEngine;
public class MoonBlast : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag("Player"))
		{
			collision.GetComponent<Player_Shooting>().SetActiveGun1MoonBlast();
			Destroy(gameObject);
		}
	}
}
