// Stand-in for the Unity engine's runtime services, not the engine: screen, time, saved settings,
// scene loading, input and the immediate-mode GUI, only as far as the game's scripts call them.
// What the engine would show or do outside the game (a URL, quitting, a log line) is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	/// <summary>Frames of a fixed 0.02 s.</summary>
	public static class Time
	{
		public static float time { get { return (float)(Engine.frame * 0.02); } }
		public static float deltaTime { get { return 0.02f; } }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> store = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void DeleteAll() { store.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.sceneNames[Engine.level]; } }

		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.sceneNames.Length)
				Engine.pending = index;
			else
				Debug.Log("scene " + index + " is not in the build");
		}

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Engine.sceneNames, name)); }
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

		/// <summary>Only says so and stops the host's input: the process goes on.</summary>
		public static void Quit()
		{
			Console.WriteLine("game quit");
			Engine.quit = true;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	/// <summary>Position in screen pixels, y from the bottom.</summary>
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Engine.touches.ToArray(); } }
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		/// <summary>The host holds a key for one frame, so a key held is one pressed this frame.</summary>
		public static bool GetKeyDown(KeyCode key) { return GetKey(key); }
		public static float GetAxis(string axisName) { return Engine.axes.TryGetValue(axisName, out float value) ? value : 0; }
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	/// <summary>GUI coordinates, y from the top.</summary>
	public static class GUI
	{
		public static Color backgroundColor = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>True for this frame's click, to the first button that holds it only.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.gui.Add(new Engine.Drawn(position, text, style.normal.background?.name, matrix.rotation));
			if (Engine.click is Vector2 click && position.Contains(click))
			{
				Engine.click = null;
				return true;
			}
			return false;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Engine.gui.Add(new Engine.Drawn(position, null, image?.name, matrix.rotation));
		}
	}

	public static class GUIUtility
	{
		/// <summary>Degrees, clockwise on screen.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			System.Numerics.Vector3 at = new System.Numerics.Vector3(pivot.x, pivot.y, 0);
			System.Numerics.Matrix4x4 turn = System.Numerics.Matrix4x4.CreateRotationZ((float)(angle * Math.PI / 180), at);
			GUI.matrix = new Matrix4x4 { m = turn * GUI.matrix.m };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
