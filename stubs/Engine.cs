// Stand-in for the part of the Unity engine that Unity keeps inside: it runs frames, takes the
// device's input (Input, Screen), delivers contacts that the host names (no physics finds them) and
// builds scenes from the builders registered by name (no scene files).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Scene = new List<GameObject>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		// What a player would have seen or heard: animation triggers, sounds, ads, addresses, quit.
		public static readonly List<string> Events = new List<string>();
		public static bool quit;
		internal static readonly List<GameObject> destroyed = new List<GameObject>();

		// A new start of the game: PlayerPrefs read from their file, then the first scene loaded.
		public static void Boot(string prefsFile, string scene)
		{
			PlayerPrefs.Load(prefsFile);
			Events.Clear();
			quit = false;
			Load(scene);
		}
		public static void Load(string scene)
		{
			foreach (GameObject o in Scene.ToList())
			{
				Drop(o, true);
			}
			Scenes[scene]();
		}
		// Takes an object built in code out of the scene, so that it is only copied by Instantiate.
		public static GameObject Prefab(GameObject o)
		{
			Drop(o, false);
			return o;
		}
		// Start for behaviours not yet started, then Update, then LateUpdate, on active objects;
		// then the frame's destroys. The input set for the frame is then released.
		public static void Frame()
		{
			List<MonoBehaviour> live = Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour behaviour in live.Where(b => !b.Gone && b.gameObject.activeInHierarchy))
				{
					Send(behaviour, message);
				}
			}
			foreach (GameObject o in destroyed)
			{
				Drop(o, true);
			}
			destroyed.Clear();
			Input.touches = new Touch[0];
			Input.escapeBefore = Input.escape;
			Input.escape = false;
		}
		// OnTriggerEnter2D to both when either collider is a trigger, else OnCollisionEnter2D.
		public static void Contact(GameObject a, GameObject b)
		{
			Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
			bool trigger = colliderA.isTrigger || colliderB.isTrigger;
			Deliver(a, trigger, trigger ? colliderB : new Collision2D { gameObject = b });
			Deliver(b, trigger, trigger ? colliderA : new Collision2D { gameObject = a });
		}
		static void Deliver(GameObject o, bool trigger, object other)
		{
			if (o.activeInHierarchy)
			{
				foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToList())
				{
					Send(behaviour, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", other);
				}
			}
		}
		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			copy.components.AddRange(original.components.Skip(1).Select(c => c.CopyTo(copy)));
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}
		static void Drop(GameObject o, bool destroy)
		{
			o.gone |= destroy;
			Scene.Remove(o);
			foreach (Transform child in o.transform.children)
			{
				Drop(child.gameObject, destroy);
			}
		}
	}
}
