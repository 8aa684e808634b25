/*
 * Projectile that deals its damage to the Health of any Enemy-tagged trigger it enters and then
 * removes itself; hitting Terrain only removes it.
 */
using UnityEngine;
public class Bullet_ : MonoBehaviour
{
	public GameObject hitEffect;
	public float damage;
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
