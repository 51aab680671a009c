/*
 * Fires one binding's command for any key listed in Keys and passes the pressed key as
 * CommandParameter. The gesture is created lazily and holds a link back to the binding.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace PMComponents.Controls
{
	public class CustomKeyBinding : InputBinding
	{
		public ModifierKeys Modifiers;
		private InputGesture _gesture;
		public override InputGesture Gesture
		{
			get
			{
				if (_gesture is null)
				{
					_gesture = new CustomKeyGesture { Parent = this };
				}
				return _gesture;
			}
		}
		public List<Key> Keys = new();

		private class CustomKeyGesture : InputGesture
		{
			public CustomKeyBinding Parent = null;

			public override bool Matches(object target, InputEventArgs e)
			{
				// Held modifiers must be a subset of Modifiers: with Control set, A and Ctrl+A
				// match, while Shift+A does not.
				if (e is KeyEventArgs kea
					&& Parent.Keys.Contains(kea.Key)
					&& (Parent.Modifiers & Keyboard.Modifiers) == Keyboard.Modifiers)
				{
					Parent.CommandParameter = kea.Key;
					return true;
				}
				return false;
			}
		}
	}
}
