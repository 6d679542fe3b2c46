// Stand-in for Unity UI (UnityEngine.UI): the components the scripts read and set; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	// As a Unity slider does, value stays within 0..maxValue.
	public class Slider : MonoBehaviour
	{
		float current;
		public float maxValue = 1;
		public float value {
			get => current;
			set => current = Math.Clamp (value, 0, maxValue);
		}
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
