using System;
using System.Drawing.Design;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using C1.Win.C1InputPanel.Localization;

namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Represents a panel item that displays a checkbox.
	/// </summary>
	[DefaultEvent("CheckedChanged")]
	public class InputCheckBox : InputComponent, IAccelerable
	{
		internal override void CreateElement()
		{
			this.XInputElement = new CheckBoxElement(this);
		}

		internal override void InitializeNewItem(InputComponentCollection collection)
		{
			this.Text = Strings.Misc.CheckBox;
		}
		internal override void Load(XmlNode node)
		{
			// Anchors are read with the same ElementType that Save writes.
			this.ReadXmlAttributes(node, ElementType.Anchors);
			// ThreeState is read before CheckState, so an Indeterminate value is applied when
			// three-state mode is already set.
			this.ThreeState = InputUtil.Read(node, "threeState", false);
			string strVal = InputUtil.Read(node, "checkState", string.Empty);
			// Enum.Parse throws on a name that is not a CheckState member; a missing attribute
			// means Unchecked, the value Save omits.
			if (strVal.Length > 0)
				this.CheckState = (CheckState)Enum.Parse(typeof(CheckState), strVal);
			else
				this.CheckState = CheckState.Unchecked;
			this.AutoEllipsis = InputUtil.Read(node, "autoEllipsis", true);
			strVal = InputUtil.Read(node, "checkAlign", string.Empty);
			if (strVal.Length > 0)
				this.CheckAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), strVal);
			else
				this.CheckAlign = HorizontalAlignment.Left;
		}
		internal override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("checkBox");
			this.WriteXmlAttributes(writer, ElementType.Anchors);
			InputUtil.Write(writer, "threeState", this.ThreeState, false);
			// Only non-default values are written: Unchecked and Left are skipped, and Load
			// restores them when the attribute is absent.
			if (this.CheckState != CheckState.Unchecked)
				writer.WriteAttributeString("checkState", this.CheckState.ToString());
			InputUtil.Write(writer, "autoEllipsis", this.AutoEllipsis, true);
			if (this.CheckAlign != HorizontalAlignment.Left)
				writer.WriteAttributeString("checkAlign", this.CheckAlign.ToString());
			writer.WriteEndElement();
		}

		#region ThreeState Support

		/// <summary>
		/// Gets or sets a value indicating whether to enable Three-state mode.
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(false)]
		[C1Description("InputCheckBox.ThreeState", "Indicates whether the InputCheckBox allows three check states rather than two.")]
		public bool ThreeState
		{
			get { return this.XInputCheckBox.ThreeState;}
			set { this.XInputCheckBox.ThreeState = value;}
		}
		#endregion

		#region CheckBox Attributes


		/// <summary>
		/// Gets or sets a value indicating whether the component is in the checked state.
		/// </summary>
		[C1Category("Appearance")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[C1Description("InputCheckBox.Checked", "Indicates whether the component is in the checked state.")]
		[Bindable(true)]
		public bool Checked
		{
			get { return this.XInputCheckBox.Checked; }
			set {this.XInputCheckBox.Checked = value;}
		}

		/// <summary>
		/// Gets or sets the state of the component.
		/// </summary>
		[C1Category("Appearance")]
		[DefaultValue(CheckState.Unchecked)]
		[Bindable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputCheckBox.CheckState", "Specifies the state of the component.")]
		public CheckState CheckState
		{
			get { return this.XInputCheckBox.CheckState; }
			set { this.XInputCheckBox.CheckState = value;}
		}

		/// <summary>
		/// Gets or sets the alignment of the checkbox on the component.
		/// </summary>
		[C1Category("Appearance")]
		[DefaultValue(HorizontalAlignment.Left)]
		[Localizable(true)]
		[C1Description("InputCheckBox.CheckAlign", "Specifies where the checkbox should be placed within the component.")]
		public HorizontalAlignment CheckAlign
		{
			get { return this.XInputCheckBox.CheckAlign; }
			set {this.XInputCheckBox.CheckAlign = value;}
		}
		#endregion

		#region Text Attributes

		/// <summary>
		/// Gets or sets the text associated with the component.
		/// </summary>
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", typeof(UITypeEditor))]
		public override string Text
		{
			get{return this.XInputCheckBox.Text;}
			set
			{
				if (value == null)
					value = string.Empty;
				if (this.Text != value)
				{
					this.XInputCheckBox.Text = value;
					this.RaiseTextChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets whether Automatic handling of text extended beyond the width of the button.
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(true)]
		[C1Description("InputCheckBox.AutoEllipsis", "Enables the automatic handling of text that extends beyond the width of the component.")]
		public bool AutoEllipsis
		{
			get { return XInputCheckBox.AutoEllipsis; }
			set
			{
				if (this.AutoEllipsis != value)
				{
					XInputCheckBox.AutoEllipsis = value;
					C1InputPanel panel = this.InputPanel;
					if (panel != null)
						panel.Invalidate();
				}
			}
		}
		#endregion

		#region Bound Value
		/// <summary>
		/// This member overrides InputComponent.BoundValue.
		/// </summary>
		public override object BoundValue
		{
			get
			{
				// Checked maps to true, Unchecked to false and Indeterminate to DBNull, so a data
				// source sees a nullable boolean.
				switch (this.CheckState)
				{
					case CheckState.Checked:
						return true;
					case CheckState.Unchecked:
						return false;
					default:
						return System.DBNull.Value;
				}
			}
			set
			{
				// Null is treated as DBNull, which sets the Indeterminate state.
				if (value == null)
					value = System.DBNull.Value;
				// Nothing is assigned when the new value already equals the current bound value,
				// e.g. true while Checked.
				if (!Object.Equals(this.BoundValue, value))
				{
					if (value is Boolean)
						this.Checked = (Boolean)value;
					else if (value is DBNull)
						this.CheckState = CheckState.Indeterminate;
					else if (value is IConvertible)
						this.Checked = (((IConvertible)value).ToBoolean(CultureInfo.CurrentCulture));
					else
						this.CheckState = CheckState.Indeterminate;
				}
			}
		}
		#endregion
		#region Events
		/// <summary>
		/// Fires when the value of the Checked property changes.
		/// </summary>
		[C1Category("Action")]
		[C1Description("InputCheckBox.CheckedChanged", "Fires when the value of the Checked property changes.")]
		public event EventHandler CheckedChanged;

		/// <summary>
		/// Actually raises the CheckedChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if (this.CheckedChanged != null)
				CheckedChanged(this, e);
		}
		internal void RaiseCheckedChanged(EventArgs e)
		{
			if (this.IsDisposed)
				return;
			// Mouse capture is released before handlers run.
			CaptureHelper.ReleaseCapture();
			this.OnCheckedChanged(e);
			// Every checked-state change is also reported as a bound value change, after
			// CheckedChanged.
			base.RaiseBoundValueChanged(e);
		}

		/// <summary>
		/// This member hides InputComponent.DoubleClick.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler DoubleClick;

		/// <summary>
		/// This member hides InputComponent.ChangeCommitted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler ChangeCommitted;

		/// <summary>
		/// This member hides InputComponent.ChangeCanceled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler ChangeCanceled;

		#endregion
		#region Internal Functions
		internal override NewItemType GetItemType()
		{
			return NewItemType.InputCheckBox;
		}
		/// <summary>
		/// This member overrides InputComponent.DefaultPadding.
		/// </summary>
		protected override Padding DefaultPadding
		{
			get
			{
				// Two pixels of padding on every side by default.
				return new Padding(2);
			}
		}
		/// <summary>
		/// This member overrides InputComponent.SupportDoubleClick.
		/// </summary>
		internal override bool SupportDoubleClick
		{
			get
			{
				return false;
			}
		}
		internal CheckBoxElement XInputCheckBox
		{
			get
			{
				return (CheckBoxElement)this.XInputElement;
			}
		}
		#endregion
	}
}
