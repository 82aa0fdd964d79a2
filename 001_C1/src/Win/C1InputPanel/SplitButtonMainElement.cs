/*
 * Handles mouse clicks on the main half of a split button and mirrors its pushed and hot state
 * onto the owning SplitButtonElement.
 */
using System;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
	internal class SplitButtonMainElement : ClickableElement
	{
		private SplitButtonElement owner;

		/// <summary>
		/// Set only by a left press that CanClick allows; only then do moves and release act.
		/// </summary>
		private bool isMouseDown;

		internal SplitButtonMainElement(SplitButtonElement owner) : base(owner.Component())
		{
			this.owner = owner;
		}

		internal SplitButtonElement GetOwner()
		{
			return this.owner;
		}

		public override void HandleIdle(EventArgs e)
		{
			// Clears hover once focus is outside the owner, then refreshes the owner's merged hot
			// state.
			if (!this.owner.ContainsFocus())
			{
				this.SetHot(false);
				this.owner.UpdatePressedState(this.owner.IsDroppedDown());
			}
		}

		public override void HandleMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (!this.CanClick())
				{
					return;
				}
				this.isMouseDown = true;
				this.SetPushed(true);
			}
		}

		public override void HandleMouseMove(MouseEventArgs e)
		{
			if (this.isMouseDown)
			{
				// While held, dragging off the half unpushes it and dragging back pushes it again.
				this.SetPushed(InputUtil.IsElementHot(this));
			}
		}

		public override void HandleMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && this.isMouseDown)
			{
				this.isMouseDown = false;
				// Releasing outside the half cancels the click.
				if (InputUtil.IsElementHot(this))
				{
					this.owner.SetMouseActivated(true);
					this.ExecuteAction();
				}
				this.SetPushed(false);
			}
		}

		protected override void ExecuteAction()
		{
			if (this.CanClick())
			{
				// Clicks only in a menu, when focus is not required, or when the owner has focus.
				// Afterwards a standalone button recomputes hover unless the component is disposed
				// by then.
				if (this.owner.IsMenuItem() || !this.owner.IsFocusRequired() || this.owner.ContainsFocus())
				{
					this.SetPushed(false);
					if (!this.owner.IsMenuItem())
					{
						this.SetHot(false);
					}
					this.owner.Component().RaiseClick(true);
					if (!this.owner.IsMenuItem() && !this.owner.Component().IsDisposed)
					{
						this.SetHot(this.owner.ContainsFocus() || InputUtil.IsElementHot(this));
					}
				}
			}
		}

		protected override void OnStateChangedBase(Cell.CellState previousState)
		{
			if (this.owner != null)
			{
				// The XOR checks make the owner update only when pushed or hot actually flips.
				if (this.IsPushed() ^ ((previousState & Cell.CellState.Pressed) == Cell.CellState.Pressed))
				{
					this.owner.SetPushed(this.IsPushed());
					this.owner.Repaint();
				}
				if (this.IsHot() ^ ((previousState & Cell.CellState.Hot) == Cell.CellState.Hot))
				{
					this.owner.SetHot(this.IsHot());
					this.owner.SyncSelection();
				}
			}
		}
	}
}
