using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's statics (time, scene, saved preferences) are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new run of the game on a new device, with the example's scenes.</summary>
public abstract class GameTest
{
	static GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "flagquiz-test-prefs.txt"));
		Scenes.RegisterAll();
	}

	protected GameTest()
	{
		Host.Reset();
		Host.output = null;
		PlayerPrefs.DeleteAll();
		// A new run: the scripts' static fields back at their first values (all of them defaults).
		foreach (Type type in typeof(NewGameManager).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly && !field.Name.StartsWith("<"))
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
	}

	protected static T Get<T>(string name) where T : class => Host.Find(name)?.GetComponent<T>();

	protected static int Spawned(string prefab) => Host.log.Count(line => line == "spawned " + prefab + " (Clone)");

	protected static Color Colour(string name) => Get<Renderer>(name).sharedMaterial.color;
}
