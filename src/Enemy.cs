/*
 * Enemy that copies hp, damage and speed from its Enemy_Data asset at start, then moves straight
 * toward the Player-tagged object each frame.
 */
using UnityEngine;
public class Enemy : MonoBehaviour
{
	[SerializeField]
	private Enemy_Data data;
	[SerializeField]
	private float damage = 5f;
	[SerializeField]
	private float speed = 1.5f;
	private GameObject player;
	private void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		SetEnemyValues();
	}
	private void Update()
	{
		Swarm();
	}
	private void SetEnemyValues()
	{
		// Sets both maximum and current health to hp, so each enemy starts full.
		GetComponent<Health>().SetHealth(data.hp, data.hp);
		damage = data.damage;
		speed = data.speed;
	}
	private void Swarm()
	{
		if (player != null)
		{
			transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
		}
	}
	/// <summary>
	/// On touching the player it deals its damage once and kills itself with an overwhelming hit,
	/// which runs the normal death path of score and loot.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.CompareTag("Player") && collider.GetComponent<Health>() != null)
		{
			collider.GetComponent<Health>().Damage(damage);
			GetComponent<Health>().Damage(10000f);
		}
	}
}
