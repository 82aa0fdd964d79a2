/*
 * Clickable option row that opens its panel's popup on left release, ignores hover briefly after
 * the combo box scrolls, and passes pressed and hover changes to the owning panel.
 */
namespace C1.Win.C1InputPanel
{
	using System;
	using System.Windows.Forms;
	using C1.Framework;

	internal class OptionElement : ClickableElement
	{
		private InputOptionPanel m_owner;

		internal OptionElement(InputOptionPanel owner)
			: base(owner.Owner)
		{
			this.m_owner = owner;
		}

		internal InputOptionPanel OwnerPanel
		{
			get
			{
				return this.m_owner;
			}
		}

		protected override void ExecuteAction()
		{
			if (this.CanClick())
				this.m_owner.OpenPopup();
		}

		public override void HandleMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.ExecuteAction();
				this.SetPressed(false);
			}
		}

		public override void OnHoverStart(EventArgs e)
		{
			ComboBoxElement comboBox = this.m_owner.OwnerComboBox;
			if (comboBox != null)
			{
				// 1,500,000 ticks of 100 ns is 0.15 s; hover that starts sooner than that after
				// the last scroll is ignored.
				if (DateTime.UtcNow.Ticks - comboBox.LastScrollTicks < 1500000L)
					return;
			}

			base.OnHoverStart(e);
		}

		protected override void ApplyScrollFlags(Cell.CellState oldState)
		{
			if (this.m_owner != null)
			{
				// The XOR detects a change from oldState. A hover change reruns the owner's
				// layout, so the label colour follows.
				if (this.IsPressed() ^ ((oldState & Cell.CellState.Pressed) == Cell.CellState.Pressed))
				{
					this.m_owner.SetPressed(this.IsPressed());
					this.m_owner.Repaint();
				}

				if (this.IsHover() ^ ((oldState & Cell.CellState.Hot) == Cell.CellState.Hot))
				{
					this.m_owner.SetHover(this.IsHover());
					this.m_owner.UpdateLayout();
				}
			}
		}
	}
}
