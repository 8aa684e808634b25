// The start: the host's part of Unity and no more. It registers the two scenes that the scripts load (0 the main
// menu, 1 the game), built from the real classes in src/ as the editor would set them up, and turns typed
// commands into input, time and clicks. The engine itself is the stand-in in stubs/UnityEngine.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public static class Program
{
	/// <summary>
	/// Printed at the start and whenever a line matches no case below. An unknown first word, a
	/// wrong word count or a number that fails to parse all fall through to default.
	/// </summary>
	const string Commands = "commands: input NAME VALUE | mouse X Y | wait SECONDS | click METHOD | show";
	public static void Main()
	{
		// Sets the invariant culture as the default, so typed values such as 0.5 are read with a
		// dot as the decimal separator.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// Scenes must be registered before LoadScene indexes the list by build index.
		RegisterScenes();
		SceneManager.LoadScene(0);
		Console.WriteLine(Commands);
		string line;
		// Stops at the end of input, when ReadLine gives null, or after a script has called
		// Application.Quit, which sets quitting.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}
	public static void RegisterScenes()
	{
		// Clearing first keeps build indexes 0 and 1 when this runs again, as each test's
		// constructor makes it do.
		SceneManager.scenes.Clear();
		SceneManager.scenes.Add(() => new GameObject("Main Menu").AddComponent<MainMenuUI>());
		SceneManager.scenes.Add(BuildGame);
	}
	public static void Run(string line)
	{
		// Empty entries are dropped, so repeated spaces don't make words. A blank line gives an
		// empty array, FirstOrDefault gives null and the default case prints the command list.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
		// The value stays held until another input command changes it. GetButton counts any value
		// but 0 as pressed, so input Fire1 1 keeps the button down until input Fire1 0.
		case "input" when words.Length == 3 && float.TryParse(words[2], out float value):
			Input.held[words[1]] = value;
			break;
		// Screen pixels, which the camera's ScreenToWorldPoint maps to world units. With a 520
		// pixel height and orthographicSize 13, one pixel is 0.05 units, so mouse 500 260 is the
		// camera's own position and mouse 1000 260 lies 25 units to its right.
		case "mouse" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
			Input.mousePosition = new Vector3(x, y, 0f);
			break;
		case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
			// Runs one frame per fixedDeltaTime: wait 1 gives 50 frames, wait 0.02 gives one, and
			// a wait that rounds to zero frames runs none. Scaled time advances only while
			// timeScale is above 0.
			for (int frames = (int)MathF.Round(seconds / Time.fixedDeltaTime); frames > 0; frames--)
			{
				Engine.Frame();
			}
			break;
		case "click" when words.Length == 2:
			Click(words[1]);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine(Commands);
			break;
		}
	}
	// A UI button: calls the public method on the live, active script that has it; the frame it happens in then runs.
	static void Click(string method)
	{
		// Searches scripts in scene order, and only on active objects. DeclaredOnly limits the
		// match to methods the script's own class declares, so inherited names such as
		// StartCoroutine are never clicked.
		MonoBehaviour script = Engine.Live<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (script == null)
		{
			Console.WriteLine("no button here calls " + method);
			return;
		}
		Console.WriteLine("clicked " + method);
		script.GetType().GetMethod(method).Invoke(script, null);
		Engine.Frame();
	}
	static void Show()
	{
		// Time.time is scaled time, so it stands still while timeScale is 0.
		Console.WriteLine($"time {Time.time:F2}, time scale {Time.timeScale}");
		// Prefabs were taken out of Engine.scene, so they are never listed; inactive objects, such
		// as a spawner switched off, are skipped too.
		foreach (GameObject g in Engine.scene.Where(g => g.activeInHierarchy))
		{
			Health health = g.GetComponent<Health>();
			// The cast to Vector2 drops z and prints two decimals. Quaternion keeps only z, in
			// degrees, so its euler z is the heading.
			Console.WriteLine($"{g.name} [{g.tag}] at {(Vector2)g.transform.position} rotation {g.transform.rotation.eulerAngles.z:F0}" + (health == null ? "" : $" health {health.health}/{health.MAX_HEALTH}"));
		}
		foreach (Text text in Engine.Live<Text>())
		{
			Console.WriteLine($"{text.gameObject.name} text: {text.text}");
		}
	}
	/// <summary>
	/// The camera's orthographicSize 13 and the stub's 1000 by 520 pixel screen give a view 26
	/// units high and 50 wide. That is the same -25 to 25 by -13 to 13 area the walls enclose.
	/// </summary>
	static void BuildGame()
	{
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.orthographicSize = 13f;
		// FindGameObjectWithTag finds the player by its Player tag. Its box is solid, so meeting
		// another solid box sends OnCollisionEnter2D, while meeting a trigger sends
		// OnTriggerEnter2D.
		GameObject player = Box(new GameObject("Player") { tag = "Player" }, 1f, false);
		player.AddComponent<Health>();
		Player_Movement movement = player.AddComponent<Player_Movement>();
		movement.rb = player.AddComponent<Rigidbody2D>();
		movement.cam = cam;
		Player_Shooting shooting = player.AddComponent<Player_Shooting>();
		// Fire points are children, so their world positions follow the player's position and
		// rotation. Facing up, points 1 and 2 sit 0.3 to each side and point 3 further ahead.
		shooting.firePoint1 = Child(player, "Fire Point 1", 0.3f, 1f);
		shooting.firePoint2 = Child(player, "Fire Point 2", -0.3f, 1f);
		shooting.firePoint3 = Child(player, "Fire Point 3", 0f, 1.5f);
		Box(Child(player, "Weapon", 0f, 0.6f).gameObject, 0.3f, false).tag = "Weapon";
		// The bullet and moon blast templates get a Rigidbody2D, which the physics step moves by
		// its velocity; the shock bubble gets none.
		shooting.bulletPrefab = Projectile<Bullet_>("Bullet", 0.3f).AddComponent<Rigidbody2D>().gameObject;
		shooting.moonBlastPrefab = Projectile<MoonBlast_>("Moon Blast", 0.6f).AddComponent<Rigidbody2D>().gameObject;
		shooting.shockBubblePrefab = Projectile<ShockBubble_>("Shock Bubble", 2f);
		// Both slime prefabs share this one loot array.
		Transform[] loot =
		{
			Pickup("Health Buff", new HealthBuff { amount = 20f }),
			Pickup("Damage Buff", new DamageBuff { amount = 1f }),
			Pickup("Attack Speed Buff", new AttackSpeedBuff { amount = 0.5f }),
			Pickup("Speed Buff", new SpeedBuff { amount = 1f }),
			Box(Engine.Prefab(new GameObject("Moon Blast Pickup")), 1f, true).AddComponent<MoonBlast>().transform,
			Box(Engine.Prefab(new GameObject("Shock Bubble Pickup")), 1f, true).AddComponent<ShockBubble>().transform
		};
		Enemy_Spawner spawner = new GameObject("Enemy Spawner").AddComponent<Enemy_Spawner>();
		Set(spawner, "slimePrefab", Slime("Slime", 1f, new Enemy_Data { hp = 3f, damage = 10f, speed = 1.5f }, loot));
		Set(spawner, "bigSlimePrefab", Slime("Big Slime", 2f, new Enemy_Data { hp = 10f, damage = 25f, speed = 1f }, loot));
		// Terrain walls just outside the spawn area, x from -25 to 25 and y from -13 to 13.
		foreach ((float x, float y, float width, float height) in new[] { (0f, 14f, 52f, 1f), (0f, -14f, 52f, 1f), (-26f, 0f, 1f, 29f), (26f, 0f, 1f, 29f) })
		{
			GameObject wall = Box(new GameObject("Wall") { tag = "Terrain" }, 1f, false);
			wall.transform.position = new Vector3(x, y, 0f);
			// Box made the wall 1 by 1, so its size is set afterwards: 52 wide at x 0 covers -26
			// to 26.
			wall.GetComponent<Collider2D>().size = new Vector2(width, height);
		}
		GameOverUI gameOver = new GameObject("Game Over Panel").AddComponent<GameOverUI>();
		Set(gameOver, "scoreValueText", Child(gameOver.gameObject, "Score", 0f, 0f).gameObject.AddComponent<Text>());
	}
	// Sets a serialized field, public or private, as the editor's inspector does.
	public static void Set(object target, string field, object value)
	{
		// A name the class does not declare makes GetField return null, and the call then throws
		// NullReferenceException. A value of the wrong type makes SetValue throw
		// ArgumentException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
	static Transform Child(GameObject parent, string name, float x, float y)
	{
		// x and y are local offsets, so the child's world position follows the parent's.
		Transform child = new GameObject(name).transform;
		child.parent = parent.transform;
		child.localPosition = new Vector3(x, y, 0f);
		return child;
	}
	static GameObject Box(GameObject gameObject, float size, bool isTrigger)
	{
		Collider2D box = gameObject.AddComponent<Collider2D>();
		box.size = new Vector2(size, size);
		box.isTrigger = isTrigger;
		return gameObject;
	}
	static GameObject Projectile<T>(string name, float size) where T : Component, new()
	{
		// Engine.Prefab takes the template out of the scene, so it never starts, moves or touches
		// anything; Instantiate makes the live copies.
		return Box(Engine.Prefab(new GameObject(name)), size, false).AddComponent<T>().gameObject;
	}
	static Transform Pickup(string name, PowerupEffect effect)
	{
		Powerup pickup = Box(Engine.Prefab(new GameObject(name)), 1f, true).AddComponent<Powerup>();
		pickup.powerupEffect = effect;
		return pickup.transform;
	}
	static GameObject Slime(string name, float size, Enemy_Data data, Transform[] loot)
	{
		// A trigger box, so anything that touches a slime gets OnTriggerEnter2D and never a
		// collision message.
		GameObject slime = Box(Engine.Prefab(new GameObject(name)), size, true);
		slime.tag = "Enemy";
		Set(slime.AddComponent<Enemy>(), "data", data);
		Health health = slime.AddComponent<Health>();
		// lootUpperBound is set by reflection, and one test lowers it to 1.
		Set(health, "lootUpperBound", 5);
		health.prefab = loot;
		return slime;
	}
}
