/*
 * Binds a row of navigation and editing buttons and a position text box to a list in a data source
 * through a WinForms CurrencyManager. It also exposes the navigator's appearance, tooltips,
 * images, timings and events as component properties. Nearly every property forwards to the
 * InputNavigatorPanel created in CreateElement, so that panel must exist before any of them is
 * read or set. Binding state lives in boundDataSource and dataFieldName; SetDataBinding,
 * DataSource, DataMember, UpdateDataSource and binding-context changes all lead to
 * UpdateCurrencyManager, which swaps the manager's event subscriptions and refreshes the buttons,
 * position text and count label. Button presses arrive through ClickButton or PerformButtonClick,
 * pass container validation, then run OnButtonClick, which raises BeforeButtonClick, performs the
 * built-in action unless handled and raises ButtonClick.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using C1.Win.C1InputPanel.Localization;

namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Presents data from a data source in a navigable control.
	/// </summary>
	[DefaultEvent("ButtonClick")]
	public class InputDataNavigator : InputComponent
	{
        /// <summary>
        /// Format for the count label. CreateElement fills it with DefaultCountLabelFormat, and
        /// after that it changes only through the CountLabelFormat setter, which rejects any value
        /// lacking the "{0}" placeholder.
        /// </summary>
        private string _countLabelFormat;
        /// <summary>
        /// The CurrencyManager the navigator currently follows, or null while no source is bound,
        /// there is no panel or binding context, the panel is in design mode or initializing, or
        /// the binding resolves to something other than a CurrencyManager. Only
        /// UpdateCurrencyManager replaces it, and that method keeps the PositionChanged and
        /// ListChanged handlers attached to whichever instance is stored here.
        /// </summary>
        private CurrencyManager cm;
        /// <summary>
        /// Backing delegate fields for the events below that use explicit add and remove accessors.
        /// Each accessor combines a handler into its own field or removes it from that field.
        /// </summary>
        private CancelEventHandler confirmDelete;
        private InputNavigatorEditingEventHandler editing;
        private EventHandler saveData;
        private EventHandler reloadData;
        /// <summary>
        /// Backing fields for the hidden events near the end of the class. Handlers added to those
        /// event names are kept here, inside this component.
        /// </summary>
        private CancelEventHandler validating;
        private EventHandler validated;
        private EventHandler click;
        private EventHandler doubleClick;
        private EventHandler textChanged;
        private EventHandler boundValueChanged;


        #region Constructor/Destructors/Initializers

                /// <summary>
		/// Initializes a new instance of the InputDataNavigator class.
		/// </summary>
		public InputDataNavigator()
			: base()
		{
		}

        #endregion

        #region Overrides

        /// <summary>
        /// Sets the count format first, then assigns the InputNavigatorPanel that
        /// XInputDataNavigator casts back on every property access. Any other element type here
        /// would make each of those casts throw an InvalidCastException.
        /// </summary>
        internal override void CreateElement()
        {
            _countLabelFormat = DefaultCountLabelFormat;
            XInputElement = new InputNavigatorPanel(this);
        }

        /// <summary>
        /// Gives a newly added navigator its default images, button texts and repeat timings. Each
        /// button gets its image and then its text, one button after another.
        /// </summary>
        internal override void InitializeNewItem(InputComponentCollection collection)
        {
            // One shared resource image is loaded once, and every button image below is taken from
            // it.
            Image navigatorImages = InputUtil.GetImageFromResource("NavigatorImages.png");

            // The second argument runs from 0 to 10 and changes per button, while 11 stays the
            // same for all. Keep each index beside its button so the images stay matched when
            // lines are moved. The texts set through SetButtonText share the slot that the ToolTip
            // properties read through GetButtonText, so a new navigator starts with these
            // localized texts as its tooltips.
            this.MoveFirstImage = InputUtil.ExtractImageH(navigatorImages, 0, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.MoveFirst,
                                                   Strings.Misc.MoveFirst);
            this.MovePreviousImage = InputUtil.ExtractImageH(navigatorImages, 1, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.MovePrevious,
                                                   Strings.Misc.MovePrevious);
            this.MoveNextImage = InputUtil.ExtractImageH(navigatorImages, 2, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.MoveNext,
                                                   Strings.Misc.MoveNext);
            this.MoveLastImage = InputUtil.ExtractImageH(navigatorImages, 3, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.MoveLast,
                                                   Strings.Misc.MoveLast);
            this.AddNewImage = InputUtil.ExtractImageH(navigatorImages, 4, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.AddNew,
                                                   Strings.Misc.AddNew);
            this.DeleteImage = InputUtil.ExtractImageH(navigatorImages, 5, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.Delete,
                                                   Strings.Misc.Delete);
            this.EditImage = InputUtil.ExtractImageH(navigatorImages, 6, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.Edit,
                                                   Strings.Misc.Edit);
            this.ApplyImage = InputUtil.ExtractImageH(navigatorImages, 7, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.Apply,
                                                   Strings.Misc.ApplyChanges);
            this.CancelImage = InputUtil.ExtractImageH(navigatorImages, 8, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.Cancel,
                                                   Strings.Misc.CancelChanges);
            this.SaveImage = InputUtil.ExtractImageH(navigatorImages, 9, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.Save,
                                                   Strings.Misc.SaveData);
            this.ReloadImage = InputUtil.ExtractImageH(navigatorImages, 10, 11);
            XInputDataNavigator.SetButtonText(InputNavigatorButton.Reload,
                                                   Strings.Misc.ReloadData);
            // These values match the defaults that Load and Save use: 500 ms before a held Move
            // Previous or Move Next starts repeating, then 150 ms between repeats. If they differ
            // from those defaults, a fresh navigator is saved with explicit values.
            this.MoveButtonPressDelay = 500;
            this.MoveButtonPressInterval = 150;
        }

        /// <summary>
        /// A new binding context can hand out a different CurrencyManager for the same source and
        /// member, because managers are kept per context. The manager is therefore looked up again
        /// after the base handling.
        /// </summary>
        internal override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateCurrencyManager();
        }

        /// <summary>
        /// prevDataSource is the source being replaced. A navigator still bound to it follows the
        /// change and keeps its DataMember, while a navigator bound to some other source keeps that
        /// binding. Example: bound to A and A is replaced by B, it rebinds to B with the same
        /// member; bound to C, nothing changes here.
        /// </summary>
        internal override void UpdateDataSource(object dataSource, object prevDataSource)
        {
            if (this.boundDataSource == prevDataSource)
                this.SetDataBinding(dataSource, this.dataFieldName);
            // The base handling runs after any rebinding, whichever branch was taken.
            base.UpdateDataSource(dataSource, prevDataSource);
        }

        /// <summary>
        /// Resolves the manager for boundDataSource and dataFieldName, then moves the event
        /// subscriptions and refreshes the display only when the resolved instance differs from the
        /// stored one.
        /// </summary>
        private void UpdateCurrencyManager()
        {
            C1InputPanel inputPanel = this.InputPanel;
            // This local shadows the field of the same name. Inside this method the field is
            // always written as this.cm.
            CurrencyManager cm = null;
            // Without a data source or panel, in design mode, or while the panel is initializing,
            // cm stays null. The comparison below then treats that like unbinding: it detaches
            // from the old manager and shows the unbound state.
            if (this.boundDataSource != null && inputPanel != null && !inputPanel.InDesignMode &&
                                                                    !inputPanel.Initializing)
            {
                BindingContext bindingContext = inputPanel.BindingContext;
                if (bindingContext != null)
                    cm = bindingContext[this.boundDataSource, this.dataFieldName] as CurrencyManager;
            }
            // Nothing happens when the same manager comes back, so repeated calls neither
            // subscribe twice nor refresh the buttons.
            if (cm != this.cm)
            {
                // Detaches from the old manager before replacing it so that it stops driving this
                // navigator. Removal works because a new delegate for the same method and target
                // compares equal to the one that was added.
                if (this.cm != null)
                {
                    // The delegate binds to the private (object, EventArgs) overload of
                    // OnPositionChanged, not to the protected virtual overload that takes only
                    // EventArgs.
                    this.cm.PositionChanged -= new EventHandler(OnPositionChanged);
                    this.cm.ListChanged -= new ListChangedEventHandler(OnListChanged);
                }
                this.cm = cm;
                if (cm != null)
                {
                    this.cm.PositionChanged += new EventHandler(OnPositionChanged);
                    this.cm.ListChanged += new ListChangedEventHandler(OnListChanged);
                }
                // All three displays are refreshed after the swap, because the new manager, or the
                // lack of one, can bring a different count and position.
                XInputDataNavigator.UpdateButtonStates();
                XInputDataNavigator.ResetPositionText();
                XInputDataNavigator.UpdateCountLabel();
            }
        }

        /// <summary>
        /// Runs on every position change of the followed manager. It refreshes button states and
        /// the position text, then raises the public PositionChanged event through
        /// RaisePositionChanged, which does nothing once the component is disposed.
        /// </summary>
        private void OnPositionChanged(object sender, System.EventArgs e)
        {
            XInputDataNavigator.UpdateButtonStates();
            XInputDataNavigator.ResetPositionText();
            this.RaisePositionChanged();
        }

        /// <summary>
        /// Runs for every list change. Only a Reset rewrites the position text; additions,
        /// deletions and item changes update just the button states and the count label.
        /// </summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
                XInputDataNavigator.ResetPositionText();
            XInputDataNavigator.UpdateButtonStates();
            XInputDataNavigator.UpdateCountLabel();
        }

        /// <summary>
        /// Reads the attributes that Save writes. Each missing attribute falls back to the same
        /// default that makes Save omit it, so a saved and reloaded navigator gets its settings
        /// back.
        /// </summary>
        internal override void Load(XmlNode node)
        {
            // Common attributes are read first, with the same ElementType flags Save uses.
            this.ReadXmlAttributes(node, ElementType.Visual | ElementType.Editor);

            TypeConverter converter;
            // navigatorItems is parsed by the InputNavigatorItems TypeConverter with invariant
            // culture, the same way Save produced it. An absent or empty attribute means All.
            string valueStr = InputUtil.Read(node, "navigatorItems", string.Empty);
            if (valueStr.Length > 0)
            {
                converter = TypeDescriptor.GetConverter(typeof(InputNavigatorItems));
                this.NavigatorItems = (InputNavigatorItems)converter.ConvertFromString(
                    null, System.Globalization.CultureInfo.InvariantCulture, valueStr);
            }
            else
                this.NavigatorItems = InputNavigatorItems.All;
            // Each of the three optional buttons is hidden unless its attribute says otherwise.
            this.ShowEditButton = InputUtil.Read(node, "showEditButton", false);
            this.ShowSaveButton = InputUtil.Read(node, "showSaveButton", false);
            this.ShowReloadButton = InputUtil.Read(node, "showReloadButton", false);
            converter = TypeDescriptor.GetConverter(typeof(Size));
            // The "-1, -1" default is the same string as the ImageSize DefaultValue. Parsing it
            // with invariant culture gives Size(-1, -1), which by the ImageSize docs keeps the
            // aspect ratio.
            valueStr = InputUtil.Read(node, "imageSize", "-1, -1");
            this.ImageSize = (Size)converter.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, valueStr);
            valueStr = InputUtil.Read(node, "imageAlign", string.Empty);
            if (valueStr.Length > 0)
                this.ImageAlign = (InputImageAlignment)Enum.Parse(typeof(InputImageAlignment), valueStr);
            else this.ImageAlign = InputImageAlignment.MiddleCenter;
            valueStr = InputUtil.Read(node, "imageScaling", string.Empty);
            if (valueStr.Length > 0)
                this.ImageScaling = (InputImageScaling)Enum.Parse(typeof(InputImageScaling), valueStr);
            else this.ImageScaling = InputImageScaling.Scale;
            this.PositionWidth = InputUtil.Read(node, "positionWidth", 50);
            valueStr = InputUtil.Read(node, "textAlign", string.Empty);
            if (valueStr.Length > 0)
                this.TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), valueStr);
            else this.TextAlign = HorizontalAlignment.Left;
            // An empty or missing format restores the default through ResetCountLabelFormat. A
            // non-empty one goes through the setter, which throws if it lacks "{0}", so a bad
            // stored format aborts the load at this point.
            valueStr = InputUtil.Read(node, "countLabelFormat", string.Empty);
            if (valueStr.Length > 0)
                this.CountLabelFormat = valueStr;
            else
                this.ResetCountLabelFormat();
            // The WrongPositionErrorText setter ignores text without "{0}", so such a stored value
            // leaves the current error text in place instead of failing.
            valueStr = InputUtil.Read(node, "wrongPositionErrorText", string.Empty);
            if (valueStr.Length > 0)
                this.WrongPositionErrorText = valueStr;
            else
                this.ResetWrongPositionErrorText();
            // Timing defaults of 500 and 150 match InitializeNewItem and Save.
            this.MoveButtonPressDelay = InputUtil.Read(node, "moveButtonPressDelay", 500);
            this.MoveButtonPressInterval = InputUtil.Read(node, "moveButtonPressInterval", 150);
            // A missing tooltip attribute sets an empty text. That replaces whatever the button
            // had before, including the localized texts assigned in InitializeNewItem.
            this.MoveFirstToolTip = InputUtil.Read(node, "moveFirstToolTip", string.Empty);
            this.MovePreviousToolTip = InputUtil.Read(node, "movePreviousToolTip", string.Empty);
            this.MoveNextToolTip = InputUtil.Read(node, "moveNextToolTip", string.Empty);
            this.MoveLastToolTip = InputUtil.Read(node, "moveLastToolTip", string.Empty);
            this.AddNewToolTip = InputUtil.Read(node, "addNewToolTip", string.Empty);
            this.DeleteToolTip = InputUtil.Read(node, "deleteToolTip", string.Empty);
            this.EditToolTip = InputUtil.Read(node, "editToolTip", string.Empty);
            this.ApplyToolTip = InputUtil.Read(node, "applyToolTip", string.Empty);
            this.CancelToolTip = InputUtil.Read(node, "cancelToolTip", string.Empty);
            this.SaveToolTip = InputUtil.Read(node, "saveToolTip", string.Empty);
            this.ReloadToolTip = InputUtil.Read(node, "reloadToolTip", string.Empty);
            // Each image is read from its own attribute through ReadImage, which is paired with
            // WriteImage in Save under the same attribute names.
            this.MoveFirstImage = InputUtil.ReadImage(node, "moveFirstImage");
            this.MovePreviousImage = InputUtil.ReadImage(node, "movePreviousImage");
            this.MoveNextImage = InputUtil.ReadImage(node, "moveNextImage");
            this.MoveLastImage = InputUtil.ReadImage(node, "moveLastImage");
            this.AddNewImage = InputUtil.ReadImage(node, "addNewImage");
            this.DeleteImage = InputUtil.ReadImage(node, "deleteImage");
            this.EditImage = InputUtil.ReadImage(node, "editImage");
            this.ApplyImage = InputUtil.ReadImage(node, "applyImage");
            this.CancelImage = InputUtil.ReadImage(node, "cancelImage");
            this.SaveImage = InputUtil.ReadImage(node, "saveImage");
            this.ReloadImage = InputUtil.ReadImage(node, "reloadImage");
        }

        /// <summary>
        /// Writes a single dataNavigator element. Settings that equal the defaults Load substitutes
        /// are left out, so the element lists only what was changed.
        /// </summary>
        internal override void Save(XmlWriter writer)
        {
            writer.WriteStartElement("dataNavigator");
            // Shared attributes use the same ElementType flags as Load.
            this.WriteXmlAttributes(writer, ElementType.Visual | ElementType.Editor);

            TypeConverter converter;
            // All is never written, because Load treats an absent navigatorItems attribute as All.
            if (this.NavigatorItems != InputNavigatorItems.All)
            {
                converter = TypeDescriptor.GetConverter(typeof(InputNavigatorItems));
                writer.WriteAttributeString("navigatorItems", converter.ConvertToString(null,
                    System.Globalization.CultureInfo.InvariantCulture, this.NavigatorItems));
            }
            InputUtil.Write(writer, "showEditButton", this.ShowEditButton, false);
            InputUtil.Write(writer, "showSaveButton", this.ShowSaveButton, false);
            InputUtil.Write(writer, "showReloadButton", this.ShowReloadButton, false);
            converter = TypeDescriptor.GetConverter(typeof(Size));
            // The Size converter with invariant culture gives "-1, -1" for Size(-1, -1), the same
            // text passed as the default, so the comparison with the default can be done on
            // strings.
            string valueStr = converter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.ImageSize);
            InputUtil.Write(writer, "imageSize", valueStr, "-1, -1");
            // Enum values are written by name through ToString, which Load turns back with
            // Enum.Parse. The default names are skipped to match Load's fallbacks.
            if (this.ImageAlign != InputImageAlignment.MiddleCenter)
                writer.WriteAttributeString("imageAlign", this.ImageAlign.ToString());
            if (this.ImageScaling != InputImageScaling.Scale)
                writer.WriteAttributeString("imageScaling", this.ImageScaling.ToString());
            InputUtil.Write(writer, "positionWidth", this.PositionWidth, 50);
            if (this.TextAlign != HorizontalAlignment.Left)
                writer.WriteAttributeString("textAlign", this.TextAlign.ToString());
            // The ShouldSerialize helpers decide here, so a default format or error text stays out
            // of the file and Load's Reset calls restore it.
            if (this.ShouldSerializeCountLabelFormat())
                writer.WriteAttributeString("countLabelFormat", this.CountLabelFormat);
            if (this.ShouldSerializeWrongPositionErrorText())
                writer.WriteAttributeString("wrongPositionErrorText", this.WrongPositionErrorText);
            InputUtil.Write(writer, "moveButtonPressDelay", this.MoveButtonPressDelay, 500);
            InputUtil.Write(writer, "moveButtonPressInterval", this.MoveButtonPressInterval, 150);
            InputUtil.Write(writer, "moveFirstToolTip", this.MoveFirstToolTip, string.Empty);
            InputUtil.Write(writer, "movePreviousToolTip", this.MovePreviousToolTip, string.Empty);
            InputUtil.Write(writer, "moveNextToolTip", this.MoveNextToolTip, string.Empty);
            InputUtil.Write(writer, "moveLastToolTip", this.MoveLastToolTip, string.Empty);
            InputUtil.Write(writer, "addNewToolTip", this.AddNewToolTip, string.Empty);
            InputUtil.Write(writer, "deleteToolTip", this.DeleteToolTip, string.Empty);
            InputUtil.Write(writer, "editToolTip", this.EditToolTip, string.Empty);
            InputUtil.Write(writer, "applyToolTip", this.ApplyToolTip, string.Empty);
            InputUtil.Write(writer, "cancelToolTip", this.CancelToolTip, string.Empty);
            InputUtil.Write(writer, "saveToolTip", this.SaveToolTip, string.Empty);
            InputUtil.Write(writer, "reloadToolTip", this.ReloadToolTip, string.Empty);
            InputUtil.WriteImage(writer, "moveFirstImage", this.MoveFirstImage);
            InputUtil.WriteImage(writer, "movePreviousImage", this.MovePreviousImage);
            InputUtil.WriteImage(writer, "moveNextImage", this.MoveNextImage);
            InputUtil.WriteImage(writer, "moveLastImage", this.MoveLastImage);
            InputUtil.WriteImage(writer, "addNewImage", this.AddNewImage);
            InputUtil.WriteImage(writer, "deleteImage", this.DeleteImage);
            InputUtil.WriteImage(writer, "editImage", this.EditImage);
            InputUtil.WriteImage(writer, "applyImage", this.ApplyImage);
            InputUtil.WriteImage(writer, "cancelImage", this.CancelImage);
            InputUtil.WriteImage(writer, "saveImage", this.SaveImage);
            InputUtil.WriteImage(writer, "reloadImage", this.ReloadImage);

            // Closes the dataNavigator element opened at the start of the method.
            writer.WriteEndElement();
        }
        #endregion

        #region Inherited Properties

        /// <summary>
		/// Enables or disables the input component.
        /// </summary>
		public override bool Enabled
		{
			get { return XInputDataNavigator.Enabled; }
			set
			{
                InputNavigatorPanel xs = XInputDataNavigator;
				// Writes and repaints only on an actual change, so setting the same value twice
				// causes no extra refresh.
				if (xs.Enabled != value)
				{
					xs.InternalEnabled = value;
					xs.ForceRefresh();
				}
            }
        }

        /// <summary>
        /// Indicates or specifies the source of data for the input component.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         C1Description("InputDataNavigator.DataSource", "The data source object for this InputDataNavigator.")]
        public override object DataSource
		{
            get { return boundDataSource; }
			set
			{
                if (boundDataSource != value)
                {
                    // A member name belongs to the source it was chosen for, so it is cleared when
                    // switching away from a non-null source. A DataMember set while no source was
                    // bound is kept and applied with the first source. Example: DataMember set to
                    // a table name, then DataSource set to a data set, binds that table; a later
                    // switch to another source binds it with an empty member.
                    if (boundDataSource != null)
                        dataFieldName = string.Empty;
                    // SetDataBinding compares against the stored pair again and calls
                    // UpdateCurrencyManager only when something differs.
                    SetDataBinding(value, dataFieldName);
		}
            }
        }

        /// <summary>
        /// Specifies the list in a DataSource object that the navigator navigates.
        /// </summary>
        [DefaultValue(""), C1Category("Data"),
         Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor)), 
         C1Description("InputDataNavigator.DataMember", "The specific list in a DataSource object that the InputDataNavigator navigates.")]
        public string DataMember
        {
            get
            {
                return dataFieldName;
            }
            set
            {
                // Null is normalized to an empty string so that comparisons with the stored empty
                // member match.
                if (value == null) value = string.Empty;
                if (dataFieldName != value)
                {
                    // With a source bound, the manager must be resolved again for the new member.
                    // Without one, the name is only stored until a source arrives.
                    if (boundDataSource != null)
                        SetDataBinding(boundDataSource, value);
                    else
                        dataFieldName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the zero-based index of the current data point.
        /// </summary>
        [Bindable(true), Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Position
        {
            // Returns -1 when there is no manager. A bound empty list also reports -1, since that
            // is what CurrencyManager.Position gives for an empty list.
            get { return cm == null ? -1 : cm.Position; }
            set
            {
                // Without a manager the assignment is dropped. With one, the value goes straight
                // to the manager, whose PositionChanged then drives the refresh in the private
                // handler.
                if (cm != null)
                    cm.Position = value;
            }
        }

        /// <summary>
        /// Gets the CurrencyManager for the component that is bound through DataSource.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CurrencyManager CurrencyManager
        {
            // Exposes the same manager the navigator listens to, so it is null whenever the field
            // is null.
            get { return cm; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Determines which items should appear on the InputDataNavigator.
        /// </summary>
        [DefaultValue(InputNavigatorItems.All), C1Category("Appearance"),
         C1Description("InputDataNavigator.NavigatorItems", "Indicates which items should appear on the InputDataNavigator."),
         Editor("C1.Win.C1InputPanel.Design.FlagsUITypeEditor, C1.Win.C1InputPanel.4.Design, Version=4.0.20161.147",
         typeof(System.Drawing.Design.UITypeEditor))]
        public InputNavigatorItems NavigatorItems
        {
            // The visible item flags are stored on the panel as VisibleItems.
            get { return XInputDataNavigator.VisibleItems; }
            set
            {
                XInputDataNavigator.VisibleItems = value;
            }
        }

        /// <summary>
        /// Determines whether the 'Edit' button should appear on the InputDataNavigator.
        /// </summary>
        [DefaultValue(false), C1Category("Appearance"),
         C1Description("InputDataNavigator.ShowEditButton", "Indicates whether the 'Edit' button should appear on the InputDataNavigator.")]
        public bool ShowEditButton
        {
            // ShowEditButton reads and writes the panel's EditModeEnabled; the property and panel
            // names differ.
            get { return XInputDataNavigator.EditModeEnabled; }
            set
            {
                XInputDataNavigator.EditModeEnabled = value;
		}
        }

        /// <summary>
        /// Determines whether the 'Save Data' button should appear on the InputDataNavigator.
        /// </summary>
        [DefaultValue(false), C1Category("Appearance"),
         C1Description("InputDataNavigator.ShowSaveButton", "Indicates whether the 'Save Data' button should appear on the InputDataNavigator.")]
        public bool ShowSaveButton
        {
            // ShowSaveButton maps to the panel's SaveEnabled, and ShowReloadButton below maps to
            // ReloadEnabled.
            get { return XInputDataNavigator.SaveEnabled; }
            set
            {
                XInputDataNavigator.SaveEnabled = value;
            }
        }

        /// <summary>
        /// Determines whether the 'Reload Data' button should appear on the InputDataNavigator.
        /// </summary>
        [DefaultValue(false), C1Category("Appearance"),
         C1Description("InputDataNavigator.ShowReloadButton", "Indicates whether the 'Reload Data' button should appear on the InputDataNavigator.")]
        public bool ShowReloadButton
        {
            get { return XInputDataNavigator.ReloadEnabled; }
            set
            {
                XInputDataNavigator.ReloadEnabled = value;
		}
        }

        /// <summary>
        /// Determines the size of the images that will be displayed on the buttons.
        /// <para>You can set either the value for width or height to -1 to keep the aspect ratio.</para>
        /// </summary>
        [DefaultValue(typeof(Size), "-1, -1"), C1Category("Appearance"),
         C1Description("InputDataNavigator.ImageSize", "The size of the images that will be displayed on the buttons."), Localizable(true)]
        public Size ImageSize
        {
            get { return XInputDataNavigator.ImageSize; }
            set
            {
                XInputDataNavigator.ImageSize = value;
            }
        }

        /// <summary>
        /// Determines the alignment of the image within the bounds specified by the ImageSize property.
        /// </summary>
        [DefaultValue(InputImageAlignment.MiddleCenter), C1Category("Appearance"),
         C1Description("InputDataNavigator.ImageAlign", "The alignment of the image within the bounds specified by the ImageSize property."), Localizable(true)]
        public InputImageAlignment ImageAlign
        {
            get { return XInputDataNavigator.ImageAlignment; }
            set
            {
                XInputDataNavigator.ImageAlignment = value;
            }
        }

        /// <summary>
        /// Determines how the image will be scaled to fit within ImageSize.
        /// </summary>
        [DefaultValue(InputImageScaling.Scale), C1Category("Appearance"), 
         C1Description("InputDataNavigator.ImageScaling", "Specifies how the image will be scaled to fit within 'ImageSize'."), Localizable(true)]
        public InputImageScaling ImageScaling
        {
            get { return XInputDataNavigator.ImageScaling; }
            set
            {
                XInputDataNavigator.ImageScaling = value;
            }
        }

        /// <summary>
        /// Determines the width of the text box that displays the current position.
        /// </summary>
        [DefaultValue(50), C1Category("Appearance"),
         C1Description("InputDataNavigator.PositionWidth", "The width of the text box that displays the current position."), Localizable(true)]
        public int PositionWidth
        {
            // PositionWidth is stored in the panel's Spacing member, not in a member named after
            // the width.
            get { return XInputDataNavigator.Spacing; }
            set
            {
                XInputDataNavigator.Spacing = value;
            }
        }

        /// <summary>
        /// Gets or sets how text is aligned in the text box that displays the current position.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Left), C1Category("Appearance"),
         C1Description("InputDataNavigator.TextAlign", "Gets or sets how text is aligned in the text box that displays the current position."), Localizable(true)]
        public HorizontalAlignment TextAlign
        {
            get { return XInputDataNavigator.TextAlignment; }
            set
            {
                XInputDataNavigator.TextAlignment = value;
		}
        }

        /// <summary>
        /// A string displayed as the count label.
        /// </summary>
        [C1Category("Appearance"),
         C1Description("InputDataNavigator.CountLabelFormat", "A string displayed as the count label."), Localizable(true)]
        public string CountLabelFormat
        {
            get { return _countLabelFormat; }
            set
            {
                // Assigning the current value skips both validation and the label refresh.
                if (_countLabelFormat != value)
                {
                    // Example: "of {0}" is accepted, while "records" or null throws an
                    // ApplicationException with a localized message and leaves the previous format
                    // in place.
                    if (value == null || value.IndexOf("{0}") < 0)
                        throw new ApplicationException(Strings.Misc.NoArgumentInCountLabel);
                    _countLabelFormat = value;
                    // The count label is redrawn at once with the new format.
                    XInputDataNavigator.UpdateCountLabel();
                }
            }
        }

        /// <summary>
        /// Determines whether the CountLabelFormat should be serialized.
        /// </summary>
        protected bool ShouldSerializeCountLabelFormat()
        {
            // Compares with the default for the current UI culture, so a format equal to that
            // localized default is not serialized.
            return !this.CountLabelFormat.Equals(DefaultCountLabelFormat);
        }

        /// <summary>
        /// Resets the CountLabelFormat property to its default value.
        /// </summary>
        protected void ResetCountLabelFormat()
        {
            // Goes through the setter, so the default string is also checked for "{0}" and
            // refreshes the count label.
            this.CountLabelFormat = DefaultCountLabelFormat;
        }

        /// <summary>
        /// Gets the default CountLabelFormat value. 
        /// </summary>
        protected virtual string DefaultCountLabelFormat
        {
            // The default comes from localized resources and so depends on the current UI culture.
            // Derived classes can override it, and CreateElement, ShouldSerialize and Reset all
            // read it through this property.
            get { return Strings.Misc.OfX; }
        }

        /// <summary>
        /// Specifies the error message that appears if the specified position number is incorrect.
        /// </summary>
        [C1Category("Localization"),
         C1Description("InputDataNavigator.WrongPositionErrorText", "Error message that appears if the specified position number is incorrect."), Localizable(true)]
        public string WrongPositionErrorText
        {
            get
            {
                // The error text itself lives on the panel as InvalidValueFormat.
                return XInputDataNavigator.InvalidValueFormat;
            }
            set
            {
                // Null or text without "{0}" is ignored without any error, unlike
                // CountLabelFormat, which throws. Example: "Row {0} does not exist" is stored,
                // while "Bad row" leaves the old text unchanged.
                if (value != null && value.IndexOf("{0}") >= 0)
                {
                    XInputDataNavigator.InvalidValueFormat = value;
                }
            }
        }

        /// <summary>
        /// Determines whether the WrongPositionErrorText should be serialized.
        /// </summary>
        protected bool ShouldSerializeWrongPositionErrorText()
        {
            // Compares by string value with the fixed default, so any stored text that differs
            // from it is serialized.
            return this.WrongPositionErrorText != InputConstants.DefaultWrongPositionErrorText;
        }

        /// <summary>
        /// Resets the WrongPositionErrorText property to its default value.
        /// </summary>
        protected void ResetWrongPositionErrorText()
        {
            // Passes through the setter, so the same "{0}" check applies to the default text.
            this.WrongPositionErrorText = InputConstants.DefaultWrongPositionErrorText;
        }

        /// <summary>
        /// Specifies the context menu associated with this DataNavigator.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         EditorBrowsable(EditorBrowsableState.Advanced)]
        public ContextMenu ContextMenu
        {
            // The context menu belongs to the position text box, not to the whole navigator area.
            get { return XInputDataNavigator.PositionTextBox.ContextMenu; }
            set { XInputDataNavigator.PositionTextBox.ContextMenu = value; }
        }

        /// <summary>
        /// Gets the text box that is used for data input.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         EditorBrowsable(EditorBrowsableState.Advanced)]
        public TextBox TextBox
        {
            // The same text box is returned as ContainedControl near the end of the class.
            get { return XInputDataNavigator.PositionTextBox; }
        }
        #endregion

        #region "ToolTips"

        /// <summary>
        /// Specifies the ToolTip associated with the 'Move First' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.MoveFirstToolTip", "The ToolTip associated with the 'Move First' button."), Localizable(true)]
        public string MoveFirstToolTip
        {
            get
            {
                // The tooltip properties read and write the button text slot on the panel, the
                // same slot InitializeNewItem fills with localized names and Load overwrites with
                // stored or empty strings.
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.MoveFirst);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.MoveFirst, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Move Previous' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.MovePreviousToolTip", "The ToolTip associated with the 'Move Previous' button."), Localizable(true)]
        public string MovePreviousToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.MovePrevious);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.MovePrevious, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Move Next' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.MoveNextToolTip", "The ToolTip associated with the 'Move Next' button."), Localizable(true)]
        public string MoveNextToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.MoveNext);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.MoveNext, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Move Last' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.MoveLastToolTip", "The ToolTip associated with the 'Move Last' button."), Localizable(true)]
        public string MoveLastToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.MoveLast);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.MoveLast, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Add New' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.AddNewToolTip", "The ToolTip associated with the 'Add New' button."), Localizable(true)]
        public string AddNewToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.AddNew);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.AddNew, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Delete' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.DeleteToolTip", "The ToolTip associated with the 'Delete' button."), Localizable(true)]
        public string DeleteToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.Delete);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.Delete, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Edit' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.EditToolTip", "The ToolTip associated with the 'Edit' button."), Localizable(true)]
        public string EditToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.Edit);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.Edit, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Apply' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.ApplyToolTip", "The ToolTip associated with the 'Apply' button."), Localizable(true)]
        public string ApplyToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.Apply);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.Apply, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Cancel' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.CancelToolTip", "The ToolTip associated with the 'Cancel' button."), Localizable(true)]
        public string CancelToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.Cancel);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.Cancel, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Save Data' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.SaveToolTip", "The ToolTip associated with the 'Save Data' button."), Localizable(true)]
        public string SaveToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.Save);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.Save, value);
            }
        }

        /// <summary>
        /// Specifies the ToolTip associated with the 'Reload Data' button.
        /// </summary>
        [DefaultValue(""), C1Category("ToolTips"),
         C1Description("InputDataNavigator.ReloadToolTip", "The ToolTip associated with the 'Reload Data' button."), Localizable(true)]
        public string ReloadToolTip
        {
            get
            {
                return XInputDataNavigator.GetButtonText(InputNavigatorButton.Reload);
            }
            set
            {
                XInputDataNavigator.SetButtonText(InputNavigatorButton.Reload, value);
            }
        }
        #endregion

        #region "Images"

        /// <summary>
        /// Specifies the image associated with the 'Move First' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.MoveFirstImage", "The image associated with the 'Move First' button."), Localizable(true), Bindable(true)]
        public Image MoveFirstImage
        {
            // Image properties forward directly to the panel. InitializeNewItem fills them from
            // the shared resource, and Load replaces them with stored images.
            get { return XInputDataNavigator.MoveFirstImage; }
            set
            {
                XInputDataNavigator.MoveFirstImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Move Previous' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.MovePreviousImage", "The image associated with the 'Move Previous' button."), Localizable(true), Bindable(true)]
        public Image MovePreviousImage
        {
            get { return XInputDataNavigator.MovePreviousImage; }
            set
            {
                XInputDataNavigator.MovePreviousImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Move Next' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.MoveNextImage", "The image associated with the 'Move Next' button."), Localizable(true), Bindable(true)]
        public Image MoveNextImage
        {
            get { return XInputDataNavigator.MoveNextImage; }
            set
            {
                XInputDataNavigator.MoveNextImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Move Last' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.MoveLastImage", "The image associated with the 'Move Last' button."), Localizable(true), Bindable(true)]
        public Image MoveLastImage
        {
            get { return XInputDataNavigator.MoveLastImage; }
            set
            {
                XInputDataNavigator.MoveLastImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Add New' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.AddNewImage", "The image associated with the 'Add New' button."), Localizable(true), Bindable(true)]
        public Image AddNewImage
        {
            get { return XInputDataNavigator.AddNewImage; }
            set
            {
                XInputDataNavigator.AddNewImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Delete' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.DeleteImage", "The image associated with the 'Delete' button."), Localizable(true), Bindable(true)]
        public Image DeleteImage
        {
            get { return XInputDataNavigator.DeleteImage; }
            set
            {
                XInputDataNavigator.DeleteImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Edit' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.EditImage", "The image associated with the 'Edit' button."), Localizable(true), Bindable(true)]
        public Image EditImage
        {
            get { return XInputDataNavigator.EditImage; }
            set
            {
                XInputDataNavigator.EditImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Apply' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.ApplyImage", "The image associated with the 'Apply' button."), Localizable(true), Bindable(true)]
        public Image ApplyImage
        {
            get { return XInputDataNavigator.ApplyImage; }
            set
            {
                XInputDataNavigator.ApplyImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Cancel' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.CancelImage", "The image associated with the 'Cancel' button."), Localizable(true), Bindable(true)]
        public Image CancelImage
        {
            get { return XInputDataNavigator.CancelImage; }
            set
            {
                XInputDataNavigator.CancelImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Save Data' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.SaveImage", "The image associated with the 'Save Data' button."), Localizable(true), Bindable(true)]
        public Image SaveImage
        {
            get { return XInputDataNavigator.SaveImage; }
            set
            {
                XInputDataNavigator.SaveImage = value;
            }
        }

        /// <summary>
        /// Specifies the image associated with the 'Reload Data' button.
        /// </summary>
        [DefaultValue(null), C1Category("Images"),
         C1Description("InputDataNavigator.ReloadImage", "The image associated with the 'Reload Data' button."), Localizable(true), Bindable(true)]
        public Image ReloadImage
        {
            get { return XInputDataNavigator.ReloadImage; }
            set
            {
                XInputDataNavigator.ReloadImage = value;
            }
        }
        #endregion

        #region "Other properties"
        /// <summary>
        /// The interval before the 'Move Previous' and 'Move Next' buttons start firing click events, in milliseconds.
        /// </summary>
        [DefaultValue(500), C1Category("Behavior"),
         C1Description("InputDataNavigator.MoveButtonPressDelay", "The interval before the 'Move Previous' and 'Move Next' buttons start firing click events, in milliseconds.")]
        public int MoveButtonPressDelay
        {
            // MoveButtonPressDelay is stored in the panel's NavigationStep, in milliseconds as the
            // summary says.
            get { return XInputDataNavigator.NavigationStep; }
            set
            {
                XInputDataNavigator.NavigationStep = value;
            }
        }

        /// <summary>
        /// The interval between clicks when the 'Move Previous' and 'Move Next' buttons
        /// are kept pressed, in milliseconds.
        /// </summary>
        [DefaultValue(150), C1Category("Behavior"),
         C1Description("InputDataNavigator.MoveButtonPressInterval", "The interval between clicks when the 'Move Previous' and 'Move Next' buttons are kept pressed, in milliseconds.")]
        public int MoveButtonPressInterval
        {
            // MoveButtonPressInterval is stored in the panel's PageStep, also in milliseconds.
            get { return XInputDataNavigator.PageStep; }
            set
            {
                XInputDataNavigator.PageStep = value;
            }
        }

        /// <summary>
        /// Gets or sets the text contents of this component.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Bindable(false), Localizable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
		{
			get { return base.Text; }
			// Assignments are discarded; the getter still returns the base text. The attributes
			// hide the property from the designer and from IntelliSense.
			set {}
		}

        /// <summary>
        /// Gets or sets the value of the component using the DataField/DataBindings mechanism.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Bindable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override object BoundValue
        {
            get { return base.BoundValue; }
            // Any value assigned to BoundValue is ignored, so the navigator never takes a value
            // through the field-binding path.
            set {}
        }

        /// <summary>
        /// Gets or sets the field name that the input component is bound to in a data source.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override string DataField
        {
            get { return base.DataField; }
            // Any value assigned to DataField is ignored; the navigator binds through DataSource
            // and DataMember instead.
            set {}
        }

        /// <summary>
        /// Gets or sets whether the component is enabled when there is no data available.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never)]
        public override bool DisableOnNoData
        {
            get { return base.DisableOnNoData; }
            // Any value assigned to DisableOnNoData is ignored, leaving the base value in effect.
            set {}
        }
        #endregion

        #region Events

        #region Cancelable Event

        /// <summary>
        /// Occurs before deleting a row. Allows to ask the user and cancel deleting if necessary.
        /// </summary>
        [C1Category("Behavior"), C1Description("InputDataNavigator.ConfirmDelete", "Occurs before deleting a row. Allows to ask the user and cancel deleting if necessary.")]
        public event CancelEventHandler ConfirmDelete
        {
            add
            {
                this.confirmDelete += value;
            }
            remove
            {
                this.confirmDelete -= value;
            }
        }

        /// <summary>
        /// Raises the ConfirmDelete event.
        /// </summary>
        /// <param name="e">A CancelEventArgs that contains the event data.</param>
        protected virtual void OnConfirmDelete(CancelEventArgs e)
        {
            // With no subscribers nothing is called and e.Cancel keeps the value it came in with.
            if (confirmDelete != null)
                (confirmDelete)(this, e);
        }

        /// <summary>
        /// Does nothing once the component is disposed. Otherwise it goes through the virtual
        /// OnConfirmDelete so overrides see the event, and it passes the same CancelEventArgs
        /// object, so the caller can read Cancel after the handlers have run.
        /// </summary>
        internal void RaiseConfirmDelete(CancelEventArgs e)
        {
            if (IsDisposed) return;
            this.OnConfirmDelete(e);
        }

        #endregion

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the 'Edit' button has been clicked.
        /// </summary>
        [C1Category("Action"), C1Description("InputDataNavigator.Editing", "Occurs when the 'Edit' button has been clicked.")]
        public event InputNavigatorEditingEventHandler Editing
        {
            add { editing += value; }
            remove { editing -= value; }
        }

        /// <summary>
        /// Raises the Editing event.
        /// <para>Override this method to add custom behavior.</para>
        /// </summary>
        /// <param name="e">An InputNavigatorEditingEventArgs that contains the event data.</param>
        protected virtual void OnEditing(InputNavigatorEditingEventArgs e)
        {
            if (editing != null)
                (editing)(this, e);
        }

        /// <summary>
        /// The destination mode number is only wrapped in InputNavigatorEditingEventArgs and passed
        /// on; nothing here interprets it.
        /// </summary>
        internal void RaiseEditing(int destinationMode)
        {
            if (IsDisposed) return;
            this.OnEditing(new InputNavigatorEditingEventArgs(destinationMode));
        }

        /// <summary>
        /// Occurs when the 'Save Data' button has been clicked.
        /// </summary>
        [C1Category("Action"), C1Description("InputDataNavigator.SaveData", "Occurs when the 'Save Data' button has been clicked.")]
        public event EventHandler SaveData
        {
            add { saveData += value; }
            remove { saveData -= value; }
        }

        /// <summary>
        /// Raises the SaveData event.
        /// <para>Override this method to add custom behavior.</para>
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnSaveData(EventArgs e)
        {
            if (saveData != null)
                (saveData)(this, e);
        }

        /// <summary>
        /// Like the other Raise methods, it returns early once the component is disposed and raises
        /// through the overridable On method.
        /// </summary>
        internal void RaiseSaveData()
        {
            if (IsDisposed) return;
            this.OnSaveData(EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the 'Reload Data' button has been clicked.
        /// </summary>
        [C1Category("Action"), C1Description("InputDataNavigator.ReloadData", "Occurs when the 'Reload Data' button has been clicked.")]
        public event EventHandler ReloadData
        {
            add { reloadData += value; }
            remove { reloadData -= value; }
        }

        /// <summary>
        /// Raises the ReloadData event.
        /// <para>Override this method to add custom behavior.</para>
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnReloadData(EventArgs e)
        {
            if (reloadData != null)
                (reloadData)(this, e);
        }

        internal void RaiseReloadData()
        {
            if (IsDisposed) return;
            this.OnReloadData(EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the current position has been changed.
        /// </summary>
        [C1Category("Behavior"), C1Description("InputDataNavigator.PositionChanged", "Occurs when the current position has been changed.")]
        public event System.EventHandler PositionChanged;

        /// <summary>
        /// Raises the PositionChanged event.
        /// <para>Override this method to add custom behavior.</para>
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnPositionChanged(System.EventArgs e)
        {
            // PositionChanged is a field-like event, so it is invoked directly from its
            // compiler-generated delegate field.
            if (PositionChanged != null)
                (PositionChanged)(this, e);
        }

        internal void RaisePositionChanged()
        {
            if (IsDisposed) return;
            this.OnPositionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when an exception is thrown performing an action on button click.
        /// </summary>
        [C1Category("Behavior"), C1Description("InputDataNavigator.Error", "Occurs when an exception is thrown performing an action on button click.")]
        public event InputNavigatorErrorEventHandler Error;

        /// <summary>
        /// Raises the Error event.
        /// </summary>
        /// <param name="e">An InputNavigatorErrorEventArgs that contains the event data.</param>
        protected virtual void OnError(InputNavigatorErrorEventArgs e)
        {
            if (Error != null)
                (Error)(this, e);
        }

        internal void RaiseError(InputNavigatorErrorEventArgs e)
        {
            if (IsDisposed) return;
            this.OnError(e);
        }

        /// <summary>
        /// Occurs when a navigator button is clicked, before its built-in processing.
        /// </summary>
        [C1Category("Behavior"), C1Description("InputDataNavigator.BeforeButtonClick", "Occurs when a navigator button is clicked, before its built-in processing.")]
        public event InputNavigatorClickEventHandler BeforeButtonClick;

        /// <summary>
        /// Raises the BeforeButtonClick event.
        /// </summary>
        /// <param name="e">An InputNavigatorClickEventArgs that contains the event data.</param>
        protected virtual void OnBeforeButtonClick(InputNavigatorClickEventArgs e)
        {
            if (BeforeButtonClick != null)
                (BeforeButtonClick)(this, e);
        }

        /// <summary>
        /// Occurs when a navigator button is clicked.
        /// </summary>
        [C1Category("Behavior"), C1Description("InputDataNavigator.ButtonClick", "Occurs when a navigator button is clicked.")]
        public event InputNavigatorClickEventHandler ButtonClick;

        /// <summary>
        /// Raises the ButtonClick event.
        /// </summary>
        /// <param name="e">An InputNavigatorClickEventArgs that contains the event data.</param>
        protected virtual void OnButtonClick(InputNavigatorClickEventArgs e)
        {
            // The order is fixed: BeforeButtonClick, then the built-in action, then ButtonClick.
            // IsDisposed is checked before each step because a handler may dispose the component.
            if (!IsDisposed)
                this.OnBeforeButtonClick(e);
            // A BeforeButtonClick handler that sets Handled skips only the built-in action;
            // ButtonClick is still raised afterwards with the same arguments.
            if (!IsDisposed && !e.Handled)
            {
                // Each button value maps to one panel action. Example: Delete with Handled left
                // false calls DeleteRecord, then raises ButtonClick.
                switch (e.Button)
                {
                    case InputNavigatorButton.MoveFirst:
                        XInputDataNavigator.MoveToFirst();
                        break;
                    case InputNavigatorButton.MovePrevious:
                        // Both single-step moves pass false to the panel.
                        XInputDataNavigator.MovePrevious(false);
                        break;
                    case InputNavigatorButton.MoveNext:
                        XInputDataNavigator.MoveNext(false);
                        break;
                    case InputNavigatorButton.MoveLast:
                        XInputDataNavigator.MoveToLast();
                        break;
                    case InputNavigatorButton.AddNew:
                        XInputDataNavigator.AddNewRecord();
                        break;
                    case InputNavigatorButton.Delete:
                        XInputDataNavigator.DeleteRecord();
                        break;
                    case InputNavigatorButton.Edit:
                        XInputDataNavigator.EditRecord();
                        break;
                    case InputNavigatorButton.Apply:
                        XInputDataNavigator.ApplyEdit();
                        break;
                    case InputNavigatorButton.Cancel:
                        XInputDataNavigator.CancelEdit();
                        break;
                    case InputNavigatorButton.Save:
                        XInputDataNavigator.SaveData();
                        break;
                    case InputNavigatorButton.Reload:
                        XInputDataNavigator.ReloadData();
                        break;
                }
            }
            // Raised last, after the built-in action, so handlers see the position and data as the
            // action left them.
            if (!IsDisposed && this.ButtonClick != null)
                (this.ButtonClick)(this, e);
        }

        internal void PerformButtonClick(InputNavigatorButton button)
        {
            if (!IsDisposed)
            {
                // Holding Move Previous or Move Next repeats the move using MoveButtonPressDelay
                // and MoveButtonPressInterval, so mouse capture is kept for those two. Every other
                // button releases it before validation can move focus.
                if (button != InputNavigatorButton.MovePrevious &&
                    button != InputNavigatorButton.MoveNext)
                    CaptureHelper.ReleaseCapture();
                // Validating the top-level container first lets the focused editor commit or
                // reject its input. If validation fails, the click is dropped and no events are
                // raised.
                if (this.ValidateContainer())
                    this.OnButtonClick(new InputNavigatorClickEventArgs(button));
            }
        }

        #endregion

        #region Hidden Events
        /// <summary>
        /// This and the following events are hidden from the property grid and IntelliSense; their
        /// handlers are stored only in the private fields declared at the top.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event CancelEventHandler Validating
        {
            add { validating += value; }
            remove { validating -= value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler Validated
        {
            add { validated += value; }
            remove { validated -= value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler Click
        {
            add { click += value; }
            remove { click -= value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler DoubleClick
        {
            add { doubleClick += value; }
            remove { doubleClick -= value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler TextChanged
        {
            add { textChanged += value; }
            remove { textChanged -= value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler BoundValueChanged
        {
            add { boundValueChanged += value; }
            remove { boundValueChanged -= value; }
        }

        #endregion

        #region Data properties methods
        /// <summary>
        /// Sets data binding for the input component.
        /// </summary>
        /// <param name="dataSource">A data source.</param>
        /// <param name="dataMember">A string that represents one or more data members.</param>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            // Null is normalized so that "no member" always compares as an empty string.
            if (dataMember == null) dataMember = string.Empty;
            // Does nothing when both the source and the member are unchanged, so
            // UpdateCurrencyManager and its refresh run only on a real change.
            if (dataSource != this.boundDataSource || dataMember != this.dataFieldName)
            {
                boundDataSource = dataSource;
                dataFieldName = dataMember;
                // The fields are written before UpdateCurrencyManager runs, because it reads
                // boundDataSource and dataFieldName to find the manager.
                UpdateCurrencyManager();
            }
        }

        /// <summary>
        /// Clicks the specified navigator button.
        /// </summary>
        /// <param name="button">A button to click.</param>
        public void ClickButton(InputNavigatorButton button)
        {
            // The public path also checks InputUtil.CanClick and whether the panel has the button
            // enabled. PerformButtonClick itself does neither check, so a disabled button clicked
            // through this method is ignored.
            if (InputUtil.CanClick(this) && XInputDataNavigator.IsButtonEnabled(button))
                this.PerformButtonClick(button);
        }

        #endregion

        internal override NewItemType GetItemType()
        {
            return NewItemType.InputDataNavigator;
        }

        protected override InputContentAlignment NotSetVerticalAlign
        {
            // Vertical alignment falls back to Near when no alignment has been set.
            get { return InputContentAlignment.Near; }
        }

        internal override Control ContainedControl
        {
            // The position text box serves as the control this component hosts.
            get { return TextBox; }
        }

        internal override bool ShouldAttachBindingEvents
        {
            // Returns false; the binding subscriptions this class needs are made in
            // UpdateCurrencyManager.
            get { return false; }
        }

        internal override bool SupportDoubleClick
        {
            // Returns false, so the component reports no double-click support.
            get { return false; }
        }

        internal override void UpdateReadOnly()
        {
            // A read-only change is answered only by recomputing the button states.
            XInputDataNavigator.UpdateButtonStates();
        }

        private InputNavigatorPanel XInputDataNavigator
        {
            // The cast relies on CreateElement having assigned an InputNavigatorPanel; every
            // forwarding property goes through it.
            get { return (InputNavigatorPanel)this.XInputElement; }
        }
        private bool ValidateContainer()
        {
            // Walks up the parents from the input panel to the top-level control.
            Control ctrl = this.InputPanel;
            while (ctrl.Parent != null)
                ctrl = ctrl.Parent;
            ContainerControl container = ctrl as ContainerControl;
            // When the top control is not a ContainerControl, the click proceeds. Otherwise
            // Validate returns false if validation of the active control is cancelled, and the
            // click is then dropped.
            return container == null || container.Validate();
        }
    }
}
