// Stand-in for Unity's UI components (Text, Slider, Button, Image, Sprite): only the members the
// game's scripts call. Nothing is drawn; play/ prints them and clicks the buttons.
using System;

namespace UnityEngine {
	public class Sprite : Object { }
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Button : Component {
		/// <summary>What a click on the button calls.</summary>
		public Action onClick;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Slider : Component {
		float _value;
		public float minValue, maxValue = 1;
		/// <summary>Kept between minValue and maxValue.</summary>
		public float value {
			get { return _value; }
			set { _value = Math.Clamp(value, minValue, maxValue); }
		}
	}
}
