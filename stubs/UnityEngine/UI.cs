// Stand-in for the Unity engine (the host, not rebuilt): the UI graphics, buttons, sliders and events.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();
		public void AddListener(Action call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (Action call in listeners.ToArray())
				call();
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<Action<T0>> listeners = new List<Action<T0>>();
		public void AddListener(Action<T0> call) => listeners.Add(call);

		public void Invoke(T0 arg0)
		{
			foreach (Action<T0> call in listeners.ToArray())
				call(arg0);
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		static readonly Material defaultMaterial = new Material();
		Material customMaterial;
		public Color color = Color.white;
		float fadeFrom, fadeTo, fadeTime, fadeElapsed;

		/// <summary>The alpha shown on screen, which CrossFadeAlpha moves.</summary>
		public float shownAlpha { get; private set; } = 1f;

		/// <summary>One default material, shared by every graphic that has none of its own.</summary>
		public Material material
		{
			get => customMaterial ?? defaultMaterial;
			set => customMaterial = value;
		}

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = shownAlpha;
			fadeTo = alpha;
			fadeTime = duration;
			fadeElapsed = 0f;
			if (duration <= 0f)
				shownAlpha = alpha;
		}

		void Update()
		{
			if (fadeElapsed >= fadeTime)
				return;
			fadeElapsed += Time.deltaTime;
			shownAlpha = Mathf.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeTime);
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float fill = 1f;

		public float fillAmount
		{
			get => fill;
			set => fill = Mathf.Clamp01(value);
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Behaviour
	{
		float current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		/// <summary>Setting a new value, from code too, raises onValueChanged.</summary>
		public float value
		{
			get => current;
			set
			{
				if (value == current)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
