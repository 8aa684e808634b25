/*
 * Short-lived shock bubble that damages an Enemy trigger it enters and is removed then, or on
 * hitting Terrain.
 */
using UnityEngine;
public class ShockBubble_ : MonoBehaviour
{
	public GameObject hitEffect;
	public float damage;
	private void Start()
	{
		// Physics contacts with the first Weapon-tagged object and the player are ignored, since
		// the bubble spawns at a fire point on the player.
		Physics2D.IgnoreCollision(GameObject.FindGameObjectWithTag("Weapon").GetComponent<Collider2D>(), GetComponent<Collider2D>());
		Physics2D.IgnoreCollision(GameObject.FindGameObjectWithTag("Player").GetComponent<Collider2D>(), GetComponent<Collider2D>());
	}
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag("Enemy"))
		{
			collision.GetComponent<Health>().Damage(damage);
			Destroy(gameObject);
		}
	}
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.CompareTag("Terrain"))
		{
			Destroy(gameObject);
		}
	}
}
