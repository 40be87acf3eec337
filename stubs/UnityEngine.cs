// Stand-in for the Unity engine: what src/ calls, and what the example and tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using GooglePlayGames;

namespace UnityEngine
{
	public class GameObject
	{
		internal static List<GameObject> scene = new List<GameObject>();
		public string tag;
		public bool activeSelf = true;

		public GameObject() { scene.Add(this); }
		public void SetActive(bool value) { activeSelf = value; }
		/// <summary>
		/// Unlike Unity, which adds the component to this GameObject, this stub only constructs T
		/// and attaches nothing.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new() { return new T(); }
		/// <summary>
		/// An undefined tag gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.FindAll(o => o.activeSelf && o.tag == tag).ToArray(); }
	}

	public class MonoBehaviour
	{
		internal static List<IEnumerator> running = new List<IEnumerator>();

		public void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) running.Add(routine); }

		public static void StepFrame(float seconds)
		{
			Input.before = new HashSet<KeyCode>(Input.held);
			foreach (var routine in running.ToArray())
			{
				var wait = routine.Current as WaitForSeconds;
				if (wait != null && (wait.left -= seconds * Time.timeScale) > 0) continue;
				if (running.Contains(routine) && !routine.MoveNext()) running.Remove(routine);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float left;
		public WaitForSeconds(float seconds) { left = seconds; }
	}

	public static class Time { public static float timeScale = 1; }
	public static class AudioListener { public static bool pause; }

	public enum KeyCode { Escape }
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T empty) { return values.TryGetValue(key, out var value) && value is T t ? t : empty; }
		public static void DeleteAll() { values.Clear(); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// The load happens at once here and clears every object and coroutine; in Unity a
		/// non-async load completes in the next frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			GameObject.scene.Clear();
			MonoBehaviour.running.Clear();
			loadedLevelName = name;
			Debug.Log("Level loaded: " + name);
		}
	}

	public static class Debug
	{
		public static List<string> log = new List<string>();
		public static void Log(object message) { log.Add(message.ToString()); Console.WriteLine(message); }
	}

	public static class Social
	{
		public static PlayGamesPlatform Active;
		public static PlayGamesPlatform localUser { get { return Active; } }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { public static void LoadScene(string name) { Application.LoadLevel(name); } }
}

namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.UI { }
