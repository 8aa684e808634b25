/*
 * Moon blast projectile: damages the Health of an Enemy trigger it enters and is removed then, or
 * on hitting Terrain.
 */
using UnityEngine;
public class MoonBlast_ : MonoBehaviour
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
