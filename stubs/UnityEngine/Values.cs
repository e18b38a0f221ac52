// Stand-in for the Unity engine's value types and static services: vectors, time, input, logging,
// scenes and the like. Only the members the scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	// Kept as Euler angles: nothing here composes rotations.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color black => new Color { a = 1 };
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum KeyCode { None, Escape, R }
	public enum ForceMode { Force }
	public enum FullScreenMovieControlMode { CancelOnInput }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => EngineHost.FrameTime * timeScale;
		public static float fixedTime => (float)EngineHost.time;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => EngineHost.keys.Contains(key);
		/// <summary>
		/// This reports a key in the frame it was pressed, the same as GetKeyDown; Unity reports
		/// GetKeyUp in the frame the key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) => EngineHost.keys.Contains(key);
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text) => EngineHost.tappedLabel == text;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string loadedLevelName => EngineHost.sceneName;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation;
		public bool isDone;
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => Debug.Log("Movie played: " + path);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	// Scenes load at the end of the frame, as in Unity.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => EngineHost.LoadScene(sceneName);
		public static void LoadScene(int sceneBuildIndex) => EngineHost.LoadScene(EngineHost.Scenes[sceneBuildIndex]);

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var operation = new AsyncOperation();
			// allowSceneActivation is ignored, so the scene loads at the end of the frame even
			// when it is false. Unity holds activation until it is set true.
			EngineHost.LoadScene(sceneName, operation);
			return operation;
		}

		public static Scene GetActiveScene() => new Scene { name = EngineHost.sceneName, buildIndex = Array.IndexOf(EngineHost.Scenes, EngineHost.sceneName) };
	}
}
