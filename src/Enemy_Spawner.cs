/*
 * Spawns slimes at random points in a fixed rectangle and speeds up spawning over time; each
 * coroutine clears its flag on entry and sets it after its wait, so FixedUpdate runs at most one
 * of each at a time.
 */
using System.Collections;
using UnityEngine;
public class Enemy_Spawner : MonoBehaviour
{
	[SerializeField]
	private GameObject slimePrefab;
	[SerializeField]
	private GameObject bigSlimePrefab;
	[SerializeField]
	private float spawnDelay = 1f;
	[SerializeField]
	private float difficulty = 1f;
	private bool canIncreaseDifficulty = true;
	private bool canSpawn = true;
	private int enemyRatio = 10;
	private void Start()
	{
	}
	private void FixedUpdate()
	{
		if (canSpawn)
		{
			StartCoroutine(spawnEnemy());
		}
		if (canIncreaseDifficulty)
		{
			StartCoroutine(increaseDifficulty());
		}
	}
	private IEnumerator spawnEnemy()
	{
		canSpawn = false;
		// Int Range excludes the upper bound, so with enemyRatio 10 this picks 0 to 9 and a big
		// slime spawns one time in ten.
		if (Random.Range(0, enemyRatio) == 1)
		{
			Instantiate(bigSlimePrefab, new Vector3(Random.Range(-25f, 25f), Random.Range(-13f, 13f), 0f), Quaternion.identity);
		}
		else
		{
			Instantiate(slimePrefab, new Vector3(Random.Range(-25f, 25f), Random.Range(-13f, 13f), 0f), Quaternion.identity);
		}
		yield return new WaitForSeconds(spawnDelay);
		canSpawn = true;
	}
	private IEnumerator increaseDifficulty()
	{
		canIncreaseDifficulty = false;
		yield return new WaitForSeconds(difficulty);
		// Each run cuts the spawn delay by 0.01 seconds after a wait that grows by 0.1: 1 second,
		// then 1.1, then 1.2.
		spawnDelay -= 0.01f;
		difficulty += 0.1f;
		canIncreaseDifficulty = true;
	}
}
