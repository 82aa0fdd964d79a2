using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.C1InputPanel;

namespace C1.Win.C1InputPanel
{
	#region ClickableElement
	/// <summary>
	/// Base element that can be clicked.
	/// </summary>
	internal abstract class ClickableElement : C1.Framework.StackElement
	{
		/// <summary>
		/// Owner component.
		/// </summary>
		private InputComponent _component;

		/// <summary>
		/// Performs the element action.
		/// </summary>
		protected abstract void ExecuteAction();

		/// <summary>
		/// Creates <see cref="ClickableElement"/> object.
		/// </summary>
		/// <param name="component">Component this element wraps.</param>
		internal ClickableElement(InputComponent component)
		{
			_component = component;

			// Style initialization comes before the orientation is set, because the element stacks
			// its children horizontally.
			InitStyle(true);
			Orientation = Orientation.Horizontal;
		}

		/// <summary>
		/// Performs actual job of clicking over the element
		/// </summary>
		internal virtual void Activate()
		{
			this.ExecuteAction();
		}

		#region Methods
		/// <summary>
		/// Sets the hot state of the element.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnHoverStart(System.EventArgs e)
		{
			Hot = true;
		}

		/// <summary>
		/// Returns true when element can fire a click event.
		/// </summary>
		/// <returns>True if element can fire a click event.</returns>
		internal bool CanClick()
		{
			return InputUtil.CanClick(_component);
		}
		#endregion
	}
	#endregion

	#region ToggleButtonElement
	/// <summary>
	/// Inner element of the button that handles pressed and toggled states.
	/// </summary>
	internal class ToggleButtonElement : ClickableElement
	{
		/// <summary>
		/// Button element this element belongs to.
		/// </summary>
		private InputButtonElement _owner;

		/// <summary>
		/// Button works as a toggle.
		/// </summary>
		private bool _isToggle;

		/// <summary>
		/// Left mouse button was pressed over the element.
		/// </summary>
		private bool _mouseDown;

		/// <summary>
		/// Pressed state at the moment the mouse button went down.
		/// </summary>
		private bool _pressedOnMouseDown;

		/// <summary>
		/// Stored pressed state.
		/// </summary>
		private bool _isPressed;

		internal ToggleButtonElement(InputButtonElement owner) : base(owner.Component)
		{
			_owner = owner;
		}

		#region Properties
		/// <summary>
		/// Returns true when pressed state is shown by the element itself.
		/// </summary>
		private bool ShowsPressedState
		{
			// Under style painting, and in menus, the pressed look comes from named-element
			// painting or the image cell instead of this element's Pressed flag.
			get { return !_owner.UsesInputStyle && !_owner.IsMenuItem; }
		}

		/// <summary>
		/// Button element this element belongs to.
		/// </summary>
		internal InputButtonElement Owner
		{
			get { return _owner; }
		}

		/// <summary>
		/// Gets or sets whether the button works as a toggle.
		/// </summary>
		internal bool IsOn
		{
			get { return _isToggle; }
			set
			{
				if (_isToggle != value)
				{
					_isToggle = value;
					if (ShowsPressedState)
					{
						if (value)
						{
							// When toggling is turned on, the face shows the stored pressed value;
							// when it is turned off, a held face is released.
							Pressed = _isPressed;
							return;
						}
						if (_isPressed)
							Pressed = false;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the button is pressed.
		/// </summary>
		internal bool IsPressed
		{
			get
			{
				// A plain button that does not retain state reports its live mouse or key press;
				// otherwise the stored value is reported.
				if (!_isToggle && !_owner.RetainsPressedState)
					return Pressed;
				return _isPressed;
			}
			set
			{
				if (_isToggle)
				{
					if (_isPressed != value)
					{
						_isPressed = value;
						if (_owner.IsMenuItem)
							_owner.ImageContainer.Pressed = value;
						else if (!_owner.UsesInputStyle)
							Pressed = value;
						else
							Invalidate();
						// Toggles raise PressedChanged here; plain buttons raise it from
						// OnStateChanged when the live Pressed flag flips.
						_owner.Button.RaisePressedChanged();
					}
				}
				else if (_owner.RetainsPressedState)
				{
					_isPressed = value;
				}
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Mouse leave notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnMouseLeave(System.EventArgs e)
		{
			// A focused button stays hot after the mouse leaves, so keyboard focus remains
			// visible.
			if (!_owner.IsFocused)
				Hot = false;
		}

		/// <summary>
		/// Deactivation notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnDeactivate(System.EventArgs e)
		{
			if (ShowsPressedState)
				Pressed = _isToggle ? IsPressed : false;
		}

		/// <summary>
		/// Mouse down notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && CanClick())
			{
				_mouseDown = true;
				// The earlier pressed state is saved so that releasing the mouse outside the
				// button restores it, such as a toggle's held look.
				_pressedOnMouseDown = Pressed;
				Pressed = true;
			}
		}

		/// <summary>
		/// Mouse move notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (_mouseDown)
				Pressed = InputUtil.IsElementHot(this);
		}

		/// <summary>
		/// Mouse up notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && _mouseDown)
			{
				_mouseDown = false;
				if (InputUtil.IsElementHot(this))
				{
					// Focus first, so ExecuteAction's focus check lets the click through.
					_owner.Focus(true);
					ExecuteAction();
					// A toggle keeps its pressed face only under theme painting outside menus.
					if (!_isToggle || _owner.UsesInputStyle || _owner.IsMenuItem)
						Pressed = false;
				}
				else
				{
					Pressed = _pressedOnMouseDown;
				}
			}
		}

		/// <summary>
		/// Performs click on the button.
		/// </summary>
		protected override void ExecuteAction()
		{
			if (CanClick())
			{
				// A focusable button clicks only while focused; this blocks clicks that arrive
				// without focus.
				if (_owner.IsMenuItem || !_owner.IsFocusable || _owner.IsFocused)
				{
					if (_isToggle)
						IsPressed = !IsPressed;
					else if (!_owner.IsMenuItem)
						Pressed = false;

					if (!_owner.IsMenuItem)
						Hot = false;

					_owner.ApplyDialogResult();

					// The click handler can dispose the component, so the hot state is restored
					// only if it still exists.
					if (!_owner.IsMenuItem && !_owner.Component.IsDisposed)
						Hot = _owner.IsFocused || InputUtil.IsElementHot(this);
				}
			}
		}

		/// <summary>
		/// State changed notification.
		/// </summary>
		protected override void OnStateChanged(Cell.CellState state)
		{
			if (_owner != null)
			{
				// Only real flips of the pressed or hot flag, compared with the previous state,
				// are passed to the owner.
				if (Pressed ^ ((state & Cell.CellState.Pressed) == Cell.CellState.Pressed))
				{
					_owner.Pressed = Pressed;
					_owner.InvalidateState();
					if (!_isToggle)
						_owner.Button.RaisePressedChanged();
				}
				if (Hot ^ ((state & Cell.CellState.Hot) == Cell.CellState.Hot))
				{
					_owner.RefreshState();
				}
			}
		}
		#endregion
	}
	#endregion
}
