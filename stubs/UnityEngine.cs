// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the scripts in src/ call. It draws nothing, simulates no physics and plays no sound;
// what a player would see or hear is recorded in Engine.Events. Engine.cs is the part that Unity keeps
// inside: frames, input, contacts and scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal virtual bool Gone => false;

		// A destroyed object compares equal to null, as in Unity.
		static bool Dead(Object o) => o is null || o.Gone;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b && this == b;
		public override int GetHashCode() => base.GetHashCode();

		// Destroys the object and its children at the end of the frame.
		public static void Destroy(GameObject obj)
		{
			Engine.destroyed.Add(obj);
		}
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy(original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool gone;
		internal override bool Gone => gone;

		// A new object is in the scene; Engine.Prefab takes one out.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Scene.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Gone => gameObject.gone;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public enum Space { World }

	// Positions are kept relative to the parent; rotation and scale of the parent are not applied.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += translation;
		}
	}

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 zero => new Vector3();
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	// Keeps the Euler angles it was made from; nothing here composes rotations.
	public record struct Quaternion(Vector3 eulerAngles)
	{
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
	}

	public static class Mathf
	{
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	// Frames are 0.02 seconds long unless the host sets another length.
	public static class Time
	{
		public static float fixedDeltaTime => 0.02f;
		public static float deltaTime = fixedDeltaTime;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.Events.Add("quit");
			Engine.quit = true;
		}
		public static void OpenURL(string url) => Engine.Events.Add("open " + url);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets the touches and the escape key for one frame; a key held on from the frame
	// before is not pressed down again.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool escape;
		internal static bool escapeBefore;
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(string name) => name == "escape" && escape && !escapeBefore;
		public static bool GetMouseButtonDown(int button) => Phase(button) == TouchPhase.Began;
		public static bool GetMouseButton(int button) => Phase(button) < TouchPhase.Ended;
		public static bool GetMouseButtonUp(int button) => Phase(button) >= TouchPhase.Ended;
		// As on a phone, the first touch reads as mouse button 0.
		static TouchPhase? Phase(int button) => button == 0 && touchCount > 0 ? touches[0].phase : null;
	}

	// Kept in a file: Engine.Boot names it, Save writes every key there.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> keys = new Dictionary<string, string>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			keys = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
		}
		public static bool HasKey(string key) => keys.ContainsKey(key);
		public static int GetInt(string key) => keys.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
		public static float GetFloat(string key) => keys.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
		public static void SetInt(string key, int value) => keys[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => keys[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void Save() => File.WriteAllLines(file, keys.Select(pair => pair.Key + "=" + pair.Value));
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;
		public static Camera main => Engine.Scene.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	// A blank sprite: only its size in world units.
	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Bounds bounds
		{
			get
			{
				Vector3 size = sprite.bounds.size, scale = transform.localScale;
				return new Bounds { size = new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z) };
			}
		}
	}

	public enum RigidbodyConstraints2D { FreezePositionY = 2, FreezeRotation = 4 }

	// State only: no body moves by physics here.
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints2D constraints;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Animator : Component
	{
		public void SetTrigger(string name) => Engine.Events.Add(gameObject.name + " " + name);
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip)
		{
			if (!AudioListener.pause)
			{
				Engine.Events.Add("sound " + clip.name);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Button : Component
	{
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
	}
}
