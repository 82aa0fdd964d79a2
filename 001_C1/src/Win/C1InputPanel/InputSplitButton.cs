/*
 * Defines a split-button input component that builds on InputMenu and uses a SplitButtonElement as
 * its visual element, created in CreateElement. XInputSplitButton casts the base element back to
 * that type so PerformClick can reach the element's main button. New items get a default image and
 * a localized caption. The component saves itself as a splitButton XML element, and double-click
 * support is switched off.
 */
using C1.Win.C1InputPanel.Localization;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Represents the C1InputSplitButton control.
	/// </summary>
	[System.ComponentModel.DefaultEvent("Click")]
	public class InputSplitButton : InputMenu
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InputSplitButton"/> class.
		/// </summary>
		public InputSplitButton()
			: base()
		{		
		}

		#region Element

		internal override void CreateElement()
		{
			this.XInputElement = new SplitButtonElement(this);
		}

		/// <summary>
		/// The collection argument is not used; only the defaults for a newly added item are set.
		/// </summary>
		internal override void InitializeNewItem(InputComponentCollection collection)
		{
			this.Image = InputUtil.GetDefaultImage();
			this.Text = C1.Win.C1InputPanel.Localization.Strings.Misc.SplitButton;
		}

		#endregion

		#region Editor

		internal override string GetEditorCaption()
		{
			return C1.Win.C1InputPanel.Localization.Strings.Misc.SplitButtonCollectionEditor;
		}

		#endregion

		#region Load/Save
		internal override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("splitButton");

			// save state
			this.WriteProperties(writer);

			// Closes the element opened above, so everything WriteProperties writes stays inside
			// splitButton.
			writer.WriteEndElement();
		}
		#endregion

		#region Events

		/// <summary>
		/// Occurs when the input component is clicked twice.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler DoubleClick;

		#endregion

		#region Public methods
		/// <summary>
		/// Performs a button click.
		/// </summary>
		public void PerformClick()
		{
			this.XInputSplitButton.GetMainButton().e();
		}
		#endregion
		
		#region Item type

		internal override NewItemType GetItemType()
		{
			return NewItemType.InputSplitButton;
		}
		#endregion
		
		#region Support double click
		
		internal override bool SupportDoubleClick
		{
			get { return false; }
		}
		
		#endregion

		internal SplitButtonElement XInputSplitButton
		{
			get
			{
				// This cast relies on CreateElement having stored a SplitButtonElement; any other
				// element type throws InvalidCastException.
				return (SplitButtonElement)this.XInputElement;
			}
		}
	}
}
