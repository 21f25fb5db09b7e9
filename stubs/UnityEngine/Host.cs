// Stand-in for the Unity engine (the host, not rebuilt): the frame loop that runs the scripts, the
// scene registry, prefabs kept out of the scene, clicks, and a log of what the device shows or plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		static long frames;

		public static string scene { get; private set; }
		public static bool quit;
		/// <summary>What the device showed or played, in order.</summary>
		public static readonly List<string> log = new List<string>();
		public static Action<string> output = Console.WriteLine;
		/// <summary>The OnGUI button label the host clicks, or the slider value it sets, in the next frame.</summary>
		public static string guiClick;
		public static float? guiSlider;
		/// <summary>Whether an OnGUI button took the host's last click.</summary>
		public static bool guiClickTaken;
		/// <summary>What OnGUI drew in the last frame's repaint.</summary>
		public static readonly List<string> guiDraws = new List<string>();

		public static void Register(string name, Action build) => scenes[name] = build;

		public static void Log(string message)
		{
			log.Add(message);
			output?.Invoke(message);
		}

		/// <summary>An object kept out of the scene, for Instantiate to clone.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			roots.Remove(go);
			go.prefab = true;
			return go;
		}

		public static void Load(string name)
		{
			pendingScene = name;
			SwitchScene();
		}

		/// <summary>One frame: time, Start, Update, due Invokes, OnGUI, due Destroys, a pending scene load.</summary>
		public static void Step()
		{
			Time.time = ++frames * FrameTime;
			MonoBehaviour[] current = behaviours.ToArray();
			StartNew();
			foreach (MonoBehaviour b in current)
				if (Runs(b) && b.started)
					Call(b, "Update");

			var dueInvokes = invokes.Where(i => i.due <= Time.time + 0.0001f).OrderBy(i => i.due).ToList();
			invokes.RemoveAll(dueInvokes.Contains);
			foreach (var i in dueInvokes)
				if (!i.target.destroyed)
					Call(i.target, i.method);

			// As in Unity, OnGUI runs once for the host's click or slider move and again to repaint;
			// the repaint's draws are the ones kept.
			if (guiClick != null || guiSlider != null)
			{
				guiClickTaken = false;
				OnGUI();
				guiClick = null;
				guiSlider = null;
			}
			OnGUI();

			var dueDestroys = destroys.Where(d => d.due <= Time.time + 0.0001f).ToList();
			destroys.RemoveAll(dueDestroys.Contains);
			foreach (var d in dueDestroys)
				if (!d.target.destroyed)
					d.target.DestroyNow();
			behaviours.RemoveAll(b => b.destroyed);

			if (pendingScene != null)
				SwitchScene();
		}

		/// <summary>Start for every behaviour not yet started: in each frame before any Update, and
		/// before a click or slide reaches the scene, as in Unity.</summary>
		static void StartNew()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
		}

		static void OnGUI()
		{
			guiDraws.Clear();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Runs(b) && b.started)
				{
					GUI.changed = false;
					Call(b, "OnGUI");
				}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quit; i--)
				Step();
		}

		/// <summary>Every object of the running scene, parents before their children.</summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			var stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
			while (stack.Count > 0)
			{
				GameObject go = stack.Pop();
				yield return go;
				for (int i = go.transform.childCount - 1; i >= 0; i--)
					stack.Push(go.transform.GetChild(i).gameObject);
			}
		}

		/// <summary>The first active object of the scene with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			return SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>Clicks the Button of every active, shown (not scaled to nothing) object with this
		/// name while it is interactable; says whether any took the click.</summary>
		public static bool Click(string name)
		{
			StartNew();
			bool clicked = false;
			foreach (GameObject go in SceneObjects().ToList())
				if (go.name == name && go.activeInHierarchy && go.transform.localScale.x != 0f
					&& go.GetComponent<Button>() is Button button && button.interactable)
				{
					button.onClick.Invoke();
					clicked = true;
				}
			return clicked;
		}

		/// <summary>Moves the Slider of the active object with this name to value; says whether there was one.</summary>
		public static bool Slide(string name, float value)
		{
			StartNew();
			Slider slider = Find(name)?.GetComponent<Slider>();
			if (slider == null)
				return false;
			slider.value = value;
			return true;
		}

		/// <summary>Back to a device that has just started, with no scene, for tests.</summary>
		public static void Reset()
		{
			roots.Clear();
			behaviours.Clear();
			invokes.Clear();
			destroys.Clear();
			log.Clear();
			guiDraws.Clear();
			frames = 0;
			Time.time = 0f;
			scene = pendingScene = guiClick = null;
			guiSlider = null;
			quit = false;
			Input.mousePosition = new Vector3();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		static void Call(MonoBehaviour target, string name)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = method;
			}
			method?.Invoke(target, null);
		}

		static void SwitchScene()
		{
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.TryGetValue(name, out Action build))
			{
				Log($"error: scene '{name}' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in roots.ToArray())
				go.DestroyNow();
			roots.Clear();
			behaviours.Clear();
			invokes.Clear();
			destroys.Clear();
			scene = name;
			build();
			Log("scene " + name + " loaded");
		}
	}
}
