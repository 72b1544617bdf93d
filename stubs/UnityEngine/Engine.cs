// Stand-in for the Unity engine's player loop, not the engine: it holds the loaded scene, runs its
// frames, keeps each frame's input and GUI pass, and loads scenes through the builder that the
// host program (example/) hands it. These are the host's side of the stand-in.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One button or texture of a GUI pass; text is null for a texture.</summary>
		public record Drawn(Rect rect, string text, string texture, float rotation)
		{
			public override string ToString()
			{
				return (text == null ? "texture " : "button ") + rect + (text == null ? "" : " \"" + text + "\"")
					+ (texture == null ? "" : " " + texture) + (rotation == 0 ? "" : " rotated " + Math.Round(rotation, 2));
			}
		}

		public static string[] sceneNames;
		public static int level, frame;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Drawn> gui = new List<Drawn>();
		static Action<int> build;
		static List<Component> components = new List<Component>();
		internal static int pending;
		internal static Vector2? click;
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>A fresh run: no input held, scene 0 loaded and one frame run.</summary>
		public static void Boot(string[] names, Action<int> builder)
		{
			sceneNames = names;
			build = builder;
			quit = false;
			click = null;
			touches.Clear();
			keys.Clear();
			axes.Clear();
			Load(0);
			Frame();
		}

		static void Load(int index)
		{
			pending = -1;
			objects.Clear();
			components.Clear();
			level = index;
			Console.WriteLine("scene " + index + " " + sceneNames[index]);
			build(index);
		}

		/// <summary>Start where due, then FixedUpdate, Update and OnGUI on every component in the
		/// order they were added; a load asked for takes effect at the end.</summary>
		public static void Frame()
		{
			frame++;
			Component[] now = components.ToArray();
			foreach (Component component in now)
				if (!component.started)
				{
					component.started = true;
					Call(component, "Start");
				}
			foreach (Component component in now)
				Call(component, "FixedUpdate");
			foreach (Component component in now)
				Call(component, "Update");
			gui.Clear();
			foreach (Component component in now)
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.backgroundColor = Color.white;
				Call(component, "OnGUI");
			}
			click = null;
			keys.Clear();
			for (int i = touches.Count - 1; i >= 0; i--)
			{
				Touch touch = touches[i];
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					touches.RemoveAt(i);
				else
				{
					touch.phase = TouchPhase.Stationary;
					touches[i] = touch;
				}
			}
			if (pending >= 0)
				Load(pending);
		}

		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void Key(KeyCode key) { keys.Add(key); }
		public static void Axis(string name, float value) { axes[name] = value; }

		/// <summary>Finger id goes down, moves or lifts; a lift keeps the last position.</summary>
		public static void Finger(int id, TouchPhase phase, Vector2? position)
		{
			int i = touches.FindIndex(t => t.fingerId == id);
			if (i < 0 && phase != TouchPhase.Began)
				throw new ArgumentException("finger " + id + " is not down");
			Touch touch = new Touch { fingerId = id, phase = phase, position = position ?? touches[i].position };
			if (i < 0)
				touches.Add(touch);
			else
				touches[i] = touch;
		}

		/// <summary>OnCollisionEnter on every component of the object named, with the other one.</summary>
		public static void Collide(string name, string other)
		{
			Collision collision = new Collision { gameObject = GameObject.Find(other) ?? throw new ArgumentException("no object " + other) };
			foreach (Component component in GameObject.Find(name).components.ToArray())
				Call(component, "OnCollisionEnter", collision);
		}

		/// <summary>As the engine's serializer does, no GUIStyle field is left null; then Awake.</summary>
		internal static void Added(Component component)
		{
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			components.Add(component);
			Call(component, "Awake");
		}

		/// <summary>The scripts' methods are private and found by name, as the engine does.</summary>
		static void Call(Component component, string name, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
