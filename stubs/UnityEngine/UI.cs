// Stands in for Unity's engine: the UI components and event system that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Component
	{
		public Color color = Color.white;
	}

	public class Toggle : Component
	{
		bool on;
		public bool interactable = true;
		public ToggleEvent onValueChanged = new ToggleEvent();

		/// <summary>Runs the listeners whenever the value changes, from a tap or from code.</summary>
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on != value)
				{
					on = value;
					onValueChanged.listeners.ForEach(l => l(value));
				}
			}
		}

		public class ToggleEvent
		{
			internal List<Action<bool>> listeners = new List<Action<bool>>();

			public void AddListener(Action<bool> call)
			{
				listeners.Add(call);
			}
		}
	}

	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			internal List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				listeners.ForEach(l => l());
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Component
	{
	}

	public class StandaloneInputModule : Component
	{
		public bool forceModuleActive;
	}
}
