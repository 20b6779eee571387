// Stand-in for the game engine, which these machines lack and no registry serves: its objects and
// components, with only the members that src/ and the start call. No renderer, physics or audio:
// what a player would see or hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		// An object is active only while its parents are.
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.Active.FirstOrDefault(g => g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Transform parent;

		public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			eulerAngles = new Vector3(-Degrees(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), Degrees(d.x, d.z), 0);
		}

		static float Degrees(float y, float x) => MathF.Atan2(y, x) * 180 / MathF.PI;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		// A force acting for one frame on a unit mass.
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
	}

	public class Animator : Component
	{
		public void SetTrigger(string name) => Engine.Say(gameObject.name + " " + name);
	}

	public class AudioSource : Component
	{
		public void Play() => Engine.Say("sound " + gameObject.name);
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}
}
