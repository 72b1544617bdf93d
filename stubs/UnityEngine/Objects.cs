// Stand-in for the Unity engine's scene objects and components, not the engine: only the members
// the game's scripts call, each holding the values the scripts set and read. No physics,
// rendering or audio happens here; the host program plays those parts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		// Unity 4's shortcuts to the object's own components.
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class MonoBehaviour : Component { }

	/// <summary>No parent hierarchy: local and world values are the same.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);

		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Turns forward towards the target, keeping the world's up.</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double flat = System.Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-Mathf.Degrees(System.Math.Atan2(d.y, flat)), Mathf.Degrees(System.Math.Atan2(d.x, d.z)), 0);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>The last force handed to AddForce, kept to be shown.</summary>
		public Vector3 force;
		public void AddForce(Vector3 force) { this.force = force; }
	}

	public class AudioSource : Component
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Light : Component { public float intensity; }

	public class Renderer : Component { public Material[] materials; }

	public class Material { public Color color = Color.white; }

	public class WheelCollider : Component { public float motorTorque, brakeTorque, steerAngle, rpm; }

	public class Collision { public GameObject gameObject; }

	public class Texture2D
	{
		public string name;
		public Texture2D(string name) { this.name = name; }
	}

	public class Font
	{
		public string name;
		public Font(string name) { this.name = name; }
	}
}
