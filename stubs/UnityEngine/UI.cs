// Stand-in for the Unity engine: UnityEngine.UI (Graphic, Image, Text, Button, Slider, ScrollRect).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		public float fillAmount = 1f;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Selectable : MonoBehaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }
		public bool interactable = true;
		public Transition transition = Transition.ColorTint;
		public Graphic targetGraphic;
		/// <summary>
		/// This stub falls back to a sibling Image when targetGraphic is not one; Unity's getter
		/// gives null in that case.
		/// </summary>
		public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } set { targetGraphic = value; } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0f;
		public float maxValue = 1f;
		float mValue;

		public float value
		{
			get { return mValue; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == mValue) return;
				mValue = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	/// <summary>Its velocity moves the normalized position (1 top, 0 bottom) through a content of contentHeight units.</summary>
	public class ScrollRect : MonoBehaviour
	{
		public Vector2 velocity;
		public float verticalNormalizedPosition = 1f;
		public float contentHeight = 2000f;

		void LateUpdate()
		{
			if (velocity.y == 0f) return;
			// Velocity never decays in this stub; Unity's ScrollRect slows it by decelerationRate.
			verticalNormalizedPosition -= velocity.y * Time.unscaledDeltaTime / contentHeight;
			if (verticalNormalizedPosition < 0f) { verticalNormalizedPosition = 0f; velocity = Vector2.zero; }
		}
	}
}
