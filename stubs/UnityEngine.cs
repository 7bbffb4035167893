// Stand-in for the Unity engine: the scene is a list of GameObjects.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source       = (GameObject)original;
			// The copy is always active, unlike Unity, where cloning an inactive object gives an
			// inactive clone; fields that point at the source's components still point there,
			// where Unity remaps them to the copy's.
			GameObject copy         = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;

			foreach(Component component in source.components.Where(c => !(c is Transform)))
			{
				Component clone  = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Removes the object and calls OnDestroy at once, unlike Unity, which destroys at the
			// end of the frame.
			GameObject.scene.Remove((GameObject)obj);
			((GameObject)obj).SendMessage("OnDestroy");
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components    = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf; } }

		public GameObject(string name)
		{
			this.name  = name;
			activeSelf = true;
			transform  = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			if(value != activeSelf)
			{
				activeSelf = value;
				SendMessage(value ? "OnEnable" : "OnDisable");
			}
		}

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Calls no Awake or OnEnable, unlike Unity.
			T component          = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName)
		{
			foreach(Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null)
					method.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3    position;
		public Quaternion rotation;
		public Transform  parent;
	}

	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public Vector3              velocity;
		public Vector3              angularVelocity;
		public RigidbodyConstraints constraints;
		public bool                 useGravity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class AnimationState
	{
		public float speed;
	}

	public class Animation : Component
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState(); }
		}

		public void CrossFade(string animation, float fadeLength) { }
	}

	public class AudioSource : Component
	{
		public void Play() { }
	}

	public class Texture2D : Object { }

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero { get { return new Vector3(); } }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}
}
