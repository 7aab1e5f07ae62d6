// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): plain components that keep
// their values and call their listeners. Nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action calls;
		public void AddListener(Action call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}

	public class UnityEvent<T0>
	{
		Action<T0> calls;
		public void AddListener(Action<T0> call) => calls += call;
		public void Invoke(T0 arg) => calls?.Invoke(arg);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 normalizedPosition;
	}

	/// <summary>The value is kept inside minValue and maxValue; a change calls onValueChanged.</summary>
	public class Slider : Behaviour
	{
		float min, max = 1, current;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float minValue { get => min; set { min = value; current = Clamp(current); } }
		public float maxValue { get => max; set { max = value; current = Clamp(current); } }

		public float value
		{
			get => current;
			set
			{
				float v = Clamp(value);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}

		float Clamp(float v) => Math.Min(Math.Max(v, min), max);
	}
}
