// Stand-in for the Unity engine (the host, not rebuilt): time, screen, input, saved preferences,
// the application, scenes, renderers, lights, particles and the immediate-mode GUI.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => Host.FrameTime;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Input
	{
		/// <summary>The cursor in pixels; the host sets it.</summary>
		public static Vector3 mousePosition;
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index)
		{
		}
	}

	/// <summary>Saved values, kept in a plain text file so that they outlast a run, as on a device.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath => System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] parts = line.Split('\t');
							values[parts[0]] = parts[1];
						}
				}
				return values;
			}
		}

		static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		/// <summary>Ints are stored as "i:N" and floats as "f:N"; a key of the other kind reads as unset.</summary>
		static string Get(string key, string kind)
		{
			return key != null && Values.TryGetValue(key, out string value) && value.StartsWith(kind) ? value.Substring(2) : null;
		}

		public static int GetInt(string key) => int.Parse(Get(key, "i:") ?? "0");
		public static void SetInt(string key, int value) => Set(key, "i:" + value);
		public static float GetFloat(string key) => float.Parse(Get(key, "f:") ?? "0", CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => Set(key, "f:" + value.ToString(CultureInfo.InvariantCulture));

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Host.Log("opened " + url);

		public static void Quit()
		{
			Host.Log("quit");
			Host.quit = true;
		}
	}

	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		/// <summary>The values set by name (SetFloat).</summary>
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material()
		{
		}

		public Material(Material source)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			foreach (var pair in source.floats)
				floats[pair.Key] = pair.Value;
		}

		public void SetFloat(string property, float value) => floats[property] = value;
		public float GetFloat(string property) => floats.TryGetValue(property, out float value) ? value : 0f;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		bool ownMaterial;

		/// <summary>The renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
		public float intensity;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>Immediate-mode GUI: draws are kept for the frame, clicks and slider moves come from the host.</summary>
	public static class GUI
	{
		public static Color color = Color.white;
		public static bool changed;

		public static void DrawTexture(Rect position, Texture image)
		{
			Host.guiDraws.Add($"texture {image.name} {position} {color}");
		}

		public static void Label(Rect position, string text)
		{
			Host.guiDraws.Add($"label \"{text}\"");
		}

		public static bool Button(Rect position, string text)
		{
			Host.guiDraws.Add($"button {text}");
			if (Host.guiClick != text)
				return false;
			Host.guiClick = null;
			Host.guiClickTaken = true;
			return true;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Host.guiSlider.HasValue)
			{
				value = Mathf.Clamp(Host.guiSlider.Value, leftValue, rightValue);
				Host.guiSlider = null;
				changed = true;
			}
			Host.guiDraws.Add($"slider {value:0.##}");
			return value;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
	}
}
