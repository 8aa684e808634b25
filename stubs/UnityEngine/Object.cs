// A plain stand-in for the Unity engine, written for this project and not Unity's code: objects, components,
// scripts and transforms, with only the members that src/, example/ and tests/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Gone => destroyed;
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		// Takes effect at the end of the frame in which t seconds of scaled time have passed.
		public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Copies only the object's own components, each as a shallow member copy, and keeps
			// the name. Unity also copies the child objects and adds (Clone) to the name.
			GameObject from = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = new GameObject(from.name) { tag = from.tag, activeSelf = from.activeSelf };
			foreach (Component component in from.components.Skip(1))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
				{
					script.started = false;
				}
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy as T : copy.components[from.components.IndexOf(original as Component)] as T;
		}
	}
	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string tag) => this.tag == tag;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		/// <summary>
		/// No match gives null here, and so does an undefined tag. Unity rejects an undefined tag
		/// with an exception.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.CompareTag(tag));
	}
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Gone => destroyed || gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}
	public class MonoBehaviour : Component
	{
		internal bool started;
		// Runs to the first yield at once; the engine resumes it after each WaitForSeconds.
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		// Calls the script's own method of that name, private or public, as the engine does.
		internal void Send(string message, object argument = null)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
		}
	}
	public class ScriptableObject : Object
	{
	}
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 position
		{
			get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent is null ? value : new Quaternion { z = -parent.rotation.z } * (value - parent.position);
		}
		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : new Quaternion { z = value.z - parent.rotation.z };
		}
		public Vector3 up => rotation * new Vector3(0f, 1f, 0f);
	}
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
	public class CreateAssetMenu : Attribute
	{
		public string menuName;
		public string fileName;
		public int order;
	}
	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			Vector2 d = target - current;
			float distance = MathF.Sqrt(d.x * d.x + d.y * d.y);
			return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
		}
		public override string ToString() => $"({x:F2}, {y:F2})";
	}
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}
	// Only turns about z, which is all a top-down 2D game needs.
	public struct Quaternion
	{
		internal float z;
		public static Quaternion identity => default;
		public Vector3 eulerAngles => new Vector3(0f, 0f, z);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { z = a.z + b.z };
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float radians = q.z * MathF.PI / 180f, cos = MathF.Cos(radians), sin = MathF.Sin(radians);
			return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}
	public static class Mathf
	{
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}
}
