// A plain stand-in for the Unity engine's player loop, scenes and static services, written for this project and
// not Unity's code. The host (example/) registers the scenes, sets Input and runs Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
	public static class Engine
	{
		// The running scene's objects; prefabs are taken out of it and so never start, move or touch.
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		public static GameObject Prefab(GameObject gameObject)
		{
			scene.Remove(gameObject);
			return gameObject;
		}
		public static List<T> Live<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		// One frame of 0.02 s: Start, then FixedUpdate and physics while time runs, Update, coroutines, due destroys.
		public static void Frame()
		{
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => !s.started && s.gameObject.activeInHierarchy))
			{
				script.started = true;
				script.Send("Start");
			}
			if (Time.timeScale > 0f)
			{
				Send("FixedUpdate");
				Physics2D.Step();
			}
			Send("Update");
			var ready = coroutines.FindAll(c => c.owner == null || Time.time >= c.due);
			coroutines.RemoveAll(ready.Contains);
			ready.ForEach(c => Resume(c.owner, c.routine));
			var due = destroys.FindAll(d => d.due <= Time.time);
			destroys.RemoveAll(due.Contains);
			due.ForEach(d => Kill(d.obj));
		}
		static void Send(string message)
		{
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.started && s.gameObject.activeInHierarchy))
			{
				script.Send(message);
			}
		}
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner != null && routine.MoveNext())
			{
				coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
			}
		}
		internal static void Kill(GameObject gameObject)
		{
			if (gameObject.destroyed)
			{
				return;
			}
			gameObject.destroyed = true;
			scene.Remove(gameObject);
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>())
			{
				script.Send("OnDestroy");
			}
			scene.FindAll(g => ReferenceEquals(g.transform.parent, gameObject.transform)).ForEach(Kill);
		}
	}
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}
	public static class Input
	{
		// Axes and buttons as the host holds them.
		public static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static float GetAxisRaw(string axisName) => held.TryGetValue(axisName, out float value) ? value : 0f;
		public static bool GetButton(string buttonName) => GetAxisRaw(buttonName) != 0f;
	}
	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * random.Next(int.MaxValue) / (int.MaxValue - 1f);
	}
	public static class Application
	{
		public static bool quitting;
		public static void Quit() => quitting = true;
	}
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Builds each scene by its build index; the host fills it.
		public static readonly List<Action> scenes = new List<Action>();
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.scene.ToList().ForEach(Engine.Kill);
			scenes[sceneBuildIndex]();
		}
	}
}
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
