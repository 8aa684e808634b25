using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// Each job driven as the start drives it: the scenes it registers, typed commands, one frame at 0.02 s.
public class JobTests
{
	Enemy_Spawner spawner;
	GameObject player;
	public JobTests()
	{
		Program.RegisterScenes();
		Input.held.Clear();
		Application.quitting = false;
	}
	// The game scene, with the mouse straight above the player; waves only where a test asks for them.
	GameObject StartGame(bool waves = false)
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene(1);
		spawner = Engine.Live<Enemy_Spawner>()[0];
		spawner.gameObject.SetActive(waves);
		// Pixel 500 520 is the top middle of the 1000 by 520 screen, 13 units above the camera.
		Program.Run("mouse 500 520");
		// One frame, so the scene's scripts run Start before the test acts.
		Program.Run("wait 0.02");
		return player = GameObject.FindGameObjectWithTag("Player");
	}
	/// <summary>
	/// Reads private fields by reflection, the counterpart of Program.Set.
	/// </summary>
	static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	/// <summary>
	/// Copies a spawner prefab into the scene. This works while the spawner is inactive, and the
	/// template itself is never live.
	/// </summary>
	GameObject Spawn(string prefab, float x, float y) => Object.Instantiate(Get<GameObject>(spawner, prefab), new Vector3(x, y, 0f), Quaternion.identity);
	Transform[] Loot => Get<GameObject>(spawner, "slimePrefab").GetComponent<Health>().prefab;
	// Drops a pickup on the player and runs the frame in which they touch.
	void Touch(Transform pickup)
	{
		Object.Instantiate(pickup, player.transform.position, Quaternion.identity);
		Program.Run("wait 0.02");
	}
	[Fact]
	public void MainMenuRestoresTimeStartsTheGameAndQuits()
	{
		// Time is frozen first. The menu's frame still runs Start and Update at timeScale 0, and
		// the assert expects timeScale to be back at 1.
		Time.timeScale = 0f;
		SceneManager.LoadScene(0);
		Program.Run("wait 0.02");
		Assert.Equal(1f, Time.timeScale);
		Program.Run("click StartGameButton");
		Assert.True(GameObject.FindGameObjectWithTag("Player") != null);
		Assert.False(Application.quitting);
		// Loading scene 0 destroys the game's objects first, so the menu is the only live script
		// with ExitGameButton.
		SceneManager.LoadScene(0);
		Program.Run("click ExitGameButton");
		Assert.True(Application.quitting);
	}
	[Fact]
	public void AxesMoveThePlayerThatTurnsToTheMouseAndSpeedsUp()
	{
		StartGame();
		// Pixel 1000 260 is 25 units to the camera's right. A rotation of -90 turns transform.up
		// from (0, 1) to (1, 0), toward it.
		Program.Run("mouse 1000 260");
		Program.Run("input Horizontal 1");
		Program.Run("wait 1");
		// Update reads the axis after the first step has moved, so one step of 0.04 is missing.
		Assert.Equal(1.96f, player.transform.position.x, 2);
		Assert.Equal(0f, player.transform.position.y, 2);
		Assert.Equal(-90f, player.GetComponent<Rigidbody2D>().rotation, 1);
		player.GetComponent<Player_Movement>().SpeedUp(1f);
		Program.Run("wait 1");
		// Worked: 1.96 is 49 steps of 0.04, or 2 units a second. After SpeedUp(1) all 50 steps
		// move, adding 3.00, or 3 units a second.
		Assert.Equal(4.96f, player.transform.position.x, 2);
	}
	[Fact]
	public void FireButtonsShootOnCooldownAndBulletsHitSlimesAndStopAtTerrain()
	{
		StartGame();
		player.GetComponent<Player_Shooting>().SetGun1Damage(0.5f);
		// The 1 by 1 slime at x 0.6 spans 0.1 to 1.1. It is in line with fire point 1 at x 0.3 but
		// not with fire point 2 at -0.3.
		GameObject slime = Spawn("slimePrefab", 0.6f, 5f);
		Program.Run("input Fire1 1");
		Program.Run("wait 0.02");
		Bullet_ bullet = Engine.Live<Bullet_>().Single();
		Assert.Equal(1.5f, bullet.damage);
		Assert.Equal(0.3f, bullet.transform.position.x, 3);
		// By now the bullet has hit the slime, taking it from 3 to 1.5.
		Program.Run("wait 0.5");
		Assert.True(bullet == null);
		Assert.Equal(1.5f, slime.GetComponent<Health>().health);
		// Fire1 is still held, yet a second bullet shows up only after about another half second,
		// at the next wait.
		Assert.Empty(Engine.Live<Bullet_>());
		Program.Run("wait 0.52");
		Assert.Single(Engine.Live<Bullet_>());
		Program.Run("input Fire1 0");
		Program.Run("input Fire2 1");
		Program.Run("wait 0.3");
		Program.Run("input Fire2 0");
		Assert.True(slime == null);
		bullet = Engine.Live<Bullet_>().Single();
		Assert.Equal(1f, bullet.damage);
		Assert.Equal(-0.3f, bullet.transform.position.x, 3);
		Program.Run("wait 1");
		Assert.True(bullet == null);
	}
	[Fact]
	public void SlimesSpawnOnePerDelayInsideTheArea()
	{
		StartGame(waves: true);
		// Without a player the slimes stay where they spawned.
		player.SetActive(false);
		Program.Run("wait 3");
		List<Enemy> slimes = Engine.Live<Enemy>();
		Assert.Equal(3, slimes.Count);
		// The spawn area matches the walls' inner bounds, 25 and 13.
		Assert.All(slimes, s => Assert.True(Math.Abs(s.transform.position.x) <= 25f && Math.Abs(s.transform.position.y) <= 13f));
		// Difficulty rose after 1 s and 2.1 s, each rise a shorter delay.
		Assert.Equal(0.98f, Get<float>(spawner, "spawnDelay"), 3);
	}
	[Fact]
	public void SlimesChaseAtTheirSpeedAndTradeThemselvesForContactDamage()
	{
		StartGame();
		GameObject bigSlime = Spawn("bigSlimePrefab", 5f, 0f);
		Program.Run("wait 1");
		// The big slime's speed of 1 from its Enemy_Data takes it from 5 to 4 in one second.
		Assert.Equal(4f, bigSlime.transform.position.x, 2);
		Program.Run("wait 3");
		// Contact needs a gap below (1 + 2) / 2 = 1.5 units, reached after about 3.5 s. The slime
		// is then gone, and the player has lost the big slime's damage of 25, falling from 100 to
		// 75.
		Assert.True(bigSlime == null);
		Assert.Equal(75f, player.GetComponent<Health>().health);
	}
	[Fact]
	public void AnExactHitKillsASlimeThatCountsAndDropsLootWhereItDied()
	{
		StartGame();
		GameObject slime = Spawn("slimePrefab", 10f, 5f);
		// Lowered from BuildGame's 5; the check below expects exactly one loot object.
		Program.Set(slime.GetComponent<Health>(), "lootUpperBound", 1);
		Program.Run("wait 0.02");
		Vector2 at = slime.transform.position;
		// 3 equals the slime's hp, an exact kill.
		slime.GetComponent<Health>().Damage(3f);
		Program.Run("wait 0.02");
		Assert.True(slime == null);
		// Found by name, which the stub's Instantiate copies unchanged.
		GameObject drop = Engine.scene.Single(g => Loot.Any(p => p.gameObject.name == g.name));
		Assert.Equal(at.x, drop.transform.position.x, 3);
		Assert.Equal(at.y, drop.transform.position.y, 3);
		// Searched in Engine.scene rather than Live, so the panel is found even while it is
		// inactive.
		Assert.Equal(1, Get<int>(Engine.scene.Select(g => g.GetComponent<GameOverUI>()).Single(u => u != null), "score"));
	}
	[Fact]
	public void HealthRefusesNegativeAmountsAndHealsUpToItsMaximum()
	{
		Health health = StartGame().GetComponent<Health>();
		Assert.Throws<ArgumentOutOfRangeException>(() => health.Damage(-1f));
		Assert.Throws<ArgumentOutOfRangeException>(() => health.Heal(-1f));
		health.Damage(30f);
		health.Heal(20f);
		// 100 - 30 + 20 = 90; the next 20 stops at the maximum, 100.
		Assert.Equal(90f, health.health);
		health.Heal(20f);
		Assert.Equal(100f, health.health);
	}
	[Fact]
	public void BuffPickupsApplyTheirEffectsAndAreGone()
	{
		StartGame();
		player.GetComponent<Health>().Damage(50f);
		foreach (Transform buff in Loot.Where(p => p.GetComponent<Powerup>() != null))
		{
			Touch(buff);
		}
		Assert.Empty(Engine.Live<Powerup>());
		Player_Shooting shooting = player.GetComponent<Player_Shooting>();
		// 50 after the hit, plus the health buff's 20.
		Assert.Equal(70f, player.GetComponent<Health>().health);
		Assert.Equal(new[] { 1f, 1f, 1.5f, 1.5f }, new[] { shooting.GetGun1Damage(), shooting.GetGun2Damage(), shooting.GetGun1FireRate(), shooting.GetGun2FireRate() });
		Assert.Equal(3f, player.GetComponent<Player_Movement>().moveSpeed);
	}
	[Fact]
	public void WeaponPickupsSwitchGunOneAndSetItsRateAnew()
	{
		StartGame();
		Player_Shooting shooting = player.GetComponent<Player_Shooting>();
		shooting.SetGun1Damage(1f);
		shooting.SetGun1FireRate(3f);
		Touch(Loot.Single(p => p.GetComponent<ShockBubble>() != null));
		Assert.Empty(Engine.Live<ShockBubble>());
		// 10 replaces the rate of 3 set above.
		Assert.Equal(10f, shooting.GetGun1FireRate());
		Program.Run("input Fire1 1");
		Program.Run("wait 0.02");
		Program.Run("input Fire1 0");
		ShockBubble_ bubble = Engine.Live<ShockBubble_>().Single();
		Assert.Equal(1.5f, bubble.damage);
		Assert.Equal(shooting.firePoint3.position.y, bubble.transform.position.y, 3);
		Program.Run("wait 0.46");
		Assert.True(bubble != null);
		Program.Run("wait 0.06");
		// The bubble lasts more than 0.46 s and less than 0.52 s.
		Assert.True(bubble == null);
		// The size 2 bubble at about y 1.5 spans 0.5 to 2.5, overlapping this 1 by 1 slime, which
		// spans 2 to 3.
		GameObject slime = Spawn("slimePrefab", 0f, 2.5f);
		Program.Run("wait 0.02");
		Program.Run("input Fire1 1");
		Program.Run("wait 0.02");
		Program.Run("input Fire1 0");
		// 3 - 1.5, and the next assert expects the bubble gone after that one frame.
		Assert.Equal(1.5f, slime.GetComponent<Health>().health);
		Assert.Empty(Engine.Live<ShockBubble_>());
		slime.GetComponent<Health>().Damage(1.5f);
		Program.Run("wait 0.1");
		GameObject bigSlime = Spawn("bigSlimePrefab", 0.3f, 6f);
		Touch(Loot.Single(p => p.GetComponent<MoonBlast>() != null));
		Assert.Equal(0.5f, shooting.GetGun1FireRate());
		Program.Run("input Fire1 1");
		Program.Run("wait 0.02");
		MoonBlast_ moonBlast = Engine.Live<MoonBlast_>().Single();
		Assert.Equal(4f, moonBlast.damage);
		Program.Run("wait 1.5");
		Assert.True(moonBlast == null);
		// 10 - 4 from the moon blast.
		Assert.Equal(6f, bigSlime.GetComponent<Health>().health);
		Assert.Empty(Engine.Live<MoonBlast_>());
		// A rate of 0.5 fits one shot every 2 s: no second blast after 1.5 s, one after 2.1 s.
		Program.Run("wait 0.6");
		Assert.Single(Engine.Live<MoonBlast_>());
	}
	[Fact]
	public void PlayerDeathStopsTimeAndShowsTheScoreUntilANewGame()
	{
		StartGame();
		GameObject slime = Spawn("slimePrefab", 10f, 5f);
		Program.Run("wait 0.02");
		slime.GetComponent<Health>().Damage(3f);
		player.GetComponent<Health>().Damage(100f);
		Program.Run("wait 0.02");
		Assert.True(player == null);
		// Killing the slime counted 1, and the player's death set timeScale to 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("1", Engine.Live<Text>().Single().text);
		Program.Run("click ReturnToMenu");
		Assert.Single(Engine.Live<MainMenuUI>());
		Program.Run("click StartGameButton");
		GameObject.FindGameObjectWithTag("Player").GetComponent<Health>().Damage(100f);
		// The new game's score text reads 0 again, after only the frame that the click ran.
		Assert.Equal("0", Engine.Live<Text>().Single().text);
	}
}
