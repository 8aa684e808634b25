/*
 * Health pool shared by the player and enemies: Damage lowers it and calls Die at zero or below,
 * Heal raises it up to MAX_HEALTH. Die reports through static events, which GameOverUI uses for
 * its score and final screen.
 */
using System;
using UnityEngine;
public class Health : MonoBehaviour
{
	public static Action OnPlayerDeath;
	public static Action OnEnemyDeath;
	[SerializeField]
	public float health = 100f;
	public float MAX_HEALTH = 100f;
	private int loot;
	private int lootChance;
	[SerializeField]
	private int lootLowerBound;
	[SerializeField]
	private int lootUpperBound;
	public Transform[] prefab;
	public void SetHealth(float maxHealth, float health)
	{
		MAX_HEALTH = maxHealth;
		this.health = health;
	}
	public void Damage(float amount)
	{
		// Negative amounts throw instead of being treated as healing.
		if (amount < 0f)
		{
			throw new ArgumentOutOfRangeException("Cannot have negative Damage");
		}
		health -= amount;
		if (health <= 0f)
		{
			Die();
		}
	}
	public void Heal(float amount)
	{
		if (amount < 0f)
		{
			throw new ArgumentOutOfRangeException("Cannot have negative healing");
		}
		if (health + amount > MAX_HEALTH)
		{
			health = MAX_HEALTH;
		}
		else
		{
			health += amount;
		}
	}
	private void Die()
	{
		Debug.Log("I am Dead!");
		// Destroy takes effect at the end of the frame, so the rest of this method still runs.
		Destroy(gameObject);
		if (CompareTag("Player"))
		{
			// Player death pauses the game by stopping scaled time and skips the loot roll and the
			// enemy-death event.
			Time.timeScale = 0f;
			OnPlayerDeath?.Invoke();
			return;
		}
		// Int Range excludes lootUpperBound, so the roll lands on lootUpperBound - 1 once in
		// (upper - lower) tries; bounds 0 and 5 give one drop in five, picking a prefab at random.
		lootChance = UnityEngine.Random.Range(lootLowerBound, lootUpperBound);
		if (lootChance == lootUpperBound - 1)
		{
			loot = UnityEngine.Random.Range(0, prefab.Length);
			Instantiate(prefab[loot], transform.position, Quaternion.identity);
		}
		OnEnemyDeath?.Invoke();
	}
}
