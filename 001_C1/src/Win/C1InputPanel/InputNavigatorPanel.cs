/*
 * Builds and runs a horizontal record-navigator strip for an InputDataNavigator owner. It holds
 * move, add, delete, edit, apply, cancel, save and reload buttons, separators, a position text box
 * and a count label. InitializeControls creates every element, nests them in dock and drag panels,
 * and records them left to right in the items list. Separators and buttons read that list to size
 * and style themselves by their visible neighbours. Button clicks go to the owner's
 * PerformButtonClick, while the record operations act on the owner's CurrencyManager and send
 * failures through HandleError. Each restyle also refreshes button enabled states and the count
 * label, and the position box commits a 1-based record number typed into it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using C1.Win.C1InputPanel;
using System.Globalization;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
    // internal implementation of InputNavigator
    internal class InputNavigatorPanel : IInputElement, IImageOptions
    {
        #region embedded visuals

        // outer dock panel
        private DockPanel dockPanel;

        // buttons and center panel
        private DragHandlerBase itemsPanel;

        // position input box and count label
        private DragHandlerBase centerPanel;

        // remaining space
        private DragHandlerBase fillPanel;

        // InputNavigatorItems.MoveFirstButton
        private NavigatorCommandButton moveFirstButton;

        // InputNavigatorItems.MovePreviousButton
        private NavigatorStepButton movePreviousButton;

        /// <summary>
        /// Sits between movePreviousButton and the position box, both in the element tree and in
        /// items. Its width is recomputed on each restyle from its visible neighbours.
        /// </summary>
        private NavigatorSeparator separator1;

        // InputNavigatorItems.PositionInputBox
        private EditableTextElement positionBox;

        /// <summary>
        /// Sits between the position box and the count label.
        /// </summary>
        private NavigatorSeparator separator2;

        // InputNavigatorItems.CountLabel
        private LabelCell countLabel;

        /// <summary>
        /// Sits between the count label and moveNextButton.
        /// </summary>
        private NavigatorSeparator separator3;

        // InputNavigatorItems.MoveNextButton
        private NavigatorStepButton moveNextButton;

        // InputNavigatorItems.MoveLastButton
        private NavigatorCommandButton moveLastButton;

        /// <summary>
        /// Starts the add/delete/edit group. When the previous visible item is itself a separator,
        /// its width collapses to zero.
        /// </summary>
        private NavigatorSeparator separator4;

        // InputNavigatorItems.AddNewButton
        private NavigatorCommandButton addNewButton;

        // InputNavigatorItems.DeleteButton
        private NavigatorCommandButton deleteButton;

        /// <summary>
        /// Created hidden. Only EditModeEnabled shows it; VisibleItems never touches it.
        /// </summary>
        private NavigatorCommandButton editButton;

        /// <summary>
        /// Starts the apply/cancel group.
        /// </summary>
        private NavigatorSeparator separator5;

        // InputNavigatorItems.ApplyButton
        private NavigatorCommandButton applyButton;

        // InputNavigatorItems.CancelButton
        private NavigatorCommandButton cancelButton;

        /// <summary>
        /// Starts the save/reload group.
        /// </summary>
        private NavigatorSeparator separator6;

        /// <summary>
        /// Created hidden; shown only through SaveEnabled(true).
        /// </summary>
        private NavigatorCommandButton saveButton;

        /// <summary>
        /// Created hidden; shown only through ReloadEnabled(true).
        /// </summary>
        private NavigatorCommandButton reloadButton;

        #endregion

        #region button images

        /// <summary>
        /// Each ImageStyleApplier is the single child of its button and stores that button's image.
        /// The four move appliers are built with true, all the others with false.
        /// </summary>
        private ImageStyleApplier moveFirstImage;

        private ImageStyleApplier movePreviousImage;

        private ImageStyleApplier moveNextImage;

        private ImageStyleApplier moveLastImage;

        private ImageStyleApplier addNewImage;

        private ImageStyleApplier deleteImage;

        private ImageStyleApplier editImage;

        private ImageStyleApplier applyImage;

        private ImageStyleApplier cancelImage;

        private ImageStyleApplier saveImage;

        private ImageStyleApplier reloadImage;

        #endregion

        // control items
        private ArrayList items = new ArrayList();

        // visible navigator items
        private InputNavigatorItems visibleItems = InputNavigatorItems.All;

        // button tooltip texts
        private string[] buttonTexts;

        // text box content alignment
        private HorizontalAlignment textAlignment;

        // message for an invalid position
        private string invalidValueFormat;

        // size of navigator images
        private Size imageSize = InputUtil.NotSetSize;

        // image alignment inside the button
        private InputImageAlignment imageAlignment = InputImageAlignment.MiddleCenter;

        // image scaling inside the button
        private InputImageScaling imageScaling = InputImageScaling.Scale;

        // position edit box width
        private int positionBoxWidth = 50;

        // Edit button
        private bool editModeEnabled;

        // Save button
        private bool saveEnabled;

        // Reload button
        private bool reloadEnabled;

        /// <summary>
        /// The owner passed here must be an InputDataNavigator, because Navigator() later casts
        /// Owner() to that type.
        /// </summary>
        internal InputNavigatorPanel(InputDataNavigator A_0)
            : base(A_0)
        {
        }

        /// <summary>
        /// Creates, nests, registers and wires every visual element. All fields that later members
        /// dereference are assigned here, so setters such as VisibleItems or EditModeEnabled fail
        /// with a null reference if called before this runs.
        /// </summary>
        protected override void InitializeControls()
        {
            // The base setup runs first, before this panel adds its own children.
            base.InitializeControls();

            // "horizontal"
            ((C1.Framework.IOrientedCell)this).SetOrientation(Orientation.Horizontal);

            // The panel starts out of the tab order. UpdateButtonStates turns the tab stop on only
            // when records exist and the position box is visible.
            this.TabStop(false);

            // create visual tree

            this.dockPanel = new DockPanel();

            // itemsPanel later docks left and holds every button plus centerPanel. fillPanel takes
            // the leftover width.
            this.itemsPanel = new DragHandlerBase();

            this.centerPanel = new DragHandlerBase();

            this.fillPanel = new DragHandlerBase();

            // First and last are command buttons. Previous and next are step buttons, which carry
            // the SmallStep and LargeStep values exposed by NavigationStep and PageStep.
            this.moveFirstButton = new NavigatorCommandButton(this, InputNavigatorButton.MoveFirst);

            this.movePreviousButton = new NavigatorStepButton(this, InputNavigatorButton.MovePrevious);

            this.separator1 = new NavigatorSeparator(this);

            // Wraps a WinForms TextBox, reached through TextBoxControl(), whose events are hooked
            // near the end of this method.
            this.positionBox = new EditableTextElement(this);

            this.separator2 = new NavigatorSeparator(this);

            this.countLabel = new LabelCell();

            this.separator3 = new NavigatorSeparator(this);

            this.moveNextButton = new NavigatorStepButton(this, InputNavigatorButton.MoveNext);

            this.moveLastButton = new NavigatorCommandButton(this, InputNavigatorButton.MoveLast);

            this.separator4 = new NavigatorSeparator(this);

            this.addNewButton = new NavigatorCommandButton(this, InputNavigatorButton.AddNew);

            this.deleteButton = new NavigatorCommandButton(this, InputNavigatorButton.Delete);

            this.editButton = new NavigatorCommandButton(this, InputNavigatorButton.Edit);

            this.separator5 = new NavigatorSeparator(this);

            this.applyButton = new NavigatorCommandButton(this, InputNavigatorButton.Apply);

            this.cancelButton = new NavigatorCommandButton(this, InputNavigatorButton.Cancel);

            this.separator6 = new NavigatorSeparator(this);

            this.saveButton = new NavigatorCommandButton(this, InputNavigatorButton.Save);

            this.reloadButton = new NavigatorCommandButton(this, InputNavigatorButton.Reload);

            // Edit, Save and Reload buttons are hidden by default

            this.editButton.SetVisible(false);

            this.saveButton.SetVisible(false);

            this.reloadButton.SetVisible(false);

            // create button images

            this.moveFirstImage = new ImageStyleApplier(this, true);

            this.movePreviousImage = new ImageStyleApplier(this, true);

            this.moveNextImage = new ImageStyleApplier(this, true);

            this.moveLastImage = new ImageStyleApplier(this, true);

            this.addNewImage = new ImageStyleApplier(this, false);

            this.deleteImage = new ImageStyleApplier(this, false);

            this.editImage = new ImageStyleApplier(this, false);

            this.applyImage = new ImageStyleApplier(this, false);

            this.cancelImage = new ImageStyleApplier(this, false);

            this.saveImage = new ImageStyleApplier(this, false);

            this.reloadImage = new ImageStyleApplier(this, false);

            // associate images with buttons

            this.moveFirstButton.Children().Add(this.moveFirstImage);

            this.movePreviousButton.Children().Add(this.movePreviousImage);

            this.moveNextButton.Children().Add(this.moveNextImage);

            this.moveLastButton.Children().Add(this.moveLastImage);

            this.addNewButton.Children().Add(this.addNewImage);

            this.deleteButton.Children().Add(this.deleteImage);

            this.editButton.Children().Add(this.editImage);

            this.applyButton.Children().Add(this.applyImage);

            this.cancelButton.Children().Add(this.cancelImage);

            this.saveButton.Children().Add(this.saveImage);

            this.reloadButton.Children().Add(this.reloadImage);

            // build element tree

            this.itemsPanel.Children().Add(this.moveFirstButton);
            // Children are added in display order, left to right.
            this.itemsPanel.Children().Add(this.movePreviousButton);

            // centerPanel groups the first three separators with the position box and the count
            // label. This lets ApplyStyle give that group its own middle-aligned style.
            this.centerPanel.Children().Add(this.separator1);
            this.centerPanel.Children().Add(this.positionBox);
            this.centerPanel.Children().Add(this.separator2);
            this.centerPanel.Children().Add(this.countLabel);
            this.centerPanel.Children().Add(this.separator3);

            this.itemsPanel.Children().Add(this.centerPanel);
            this.itemsPanel.Children().Add(this.moveNextButton);
            this.itemsPanel.Children().Add(this.moveLastButton);

            this.itemsPanel.Children().Add(this.separator4);
            this.itemsPanel.Children().Add(this.addNewButton);
            this.itemsPanel.Children().Add(this.deleteButton);
            this.itemsPanel.Children().Add(this.editButton);

            this.itemsPanel.Children().Add(this.separator5);
            this.itemsPanel.Children().Add(this.applyButton);
            this.itemsPanel.Children().Add(this.cancelButton);

            this.itemsPanel.Children().Add(this.separator6);
            this.itemsPanel.Children().Add(this.saveButton);
            this.itemsPanel.Children().Add(this.reloadButton);

            // The buttons keep their natural width at the left edge, and fillPanel absorbs the
            // rest of the row.
            this.dockPanel.AddElement(this.itemsPanel, DockStyle.Left);
            this.dockPanel.AddElement(this.fillPanel, DockStyle.Fill);

            // The dock panel is the only direct child of this panel.
            this.Children().Add(this.dockPanel);

            // fill visual items list

            this.items.Add(this.moveFirstButton);
            this.items.Add(this.movePreviousButton);

            this.items.Add(this.separator1);
            this.items.Add(this.positionBox);
            this.items.Add(this.separator2);
            this.items.Add(this.countLabel);
            this.items.Add(this.separator3);

            this.items.Add(this.moveNextButton);
            this.items.Add(this.moveLastButton);

            this.items.Add(this.separator4);
            this.items.Add(this.addNewButton);
            this.items.Add(this.deleteButton);
            this.items.Add(this.editButton);

            this.items.Add(this.separator5);
            this.items.Add(this.applyButton);
            this.items.Add(this.cancelButton);

            this.items.Add(this.separator6);
            this.items.Add(this.saveButton);
            this.items.Add(this.reloadButton);

            // button click event handlers

            this.moveFirstButton.AddClickHandler(new EventHandler(this.OnMoveFirstClick));

            this.movePreviousButton.AddClickHandler(new EventHandler(this.OnMovePreviousClick));

            this.moveNextButton.AddClickHandler(new EventHandler(this.OnMoveNextClick));

            this.moveLastButton.AddClickHandler(new EventHandler(this.OnMoveLastClick));

            this.addNewButton.AddClickHandler(new EventHandler(this.OnAddNewClick));

            this.deleteButton.AddClickHandler(new EventHandler(this.OnDeleteClick));

            this.editButton.AddClickHandler(new EventHandler(this.OnEditClick));

            this.applyButton.AddClickHandler(new EventHandler(this.OnApplyClick));

            this.cancelButton.AddClickHandler(new EventHandler(this.OnCancelClick));

            this.saveButton.AddClickHandler(new EventHandler(this.OnSaveClick));

            this.reloadButton.AddClickHandler(new EventHandler(this.OnReloadClick));

            // tool tips

            this.buttonTexts = new string[Enum.GetValues(typeof(InputNavigatorButton)).Length];

            for (int i = 0; i < this.buttonTexts.Length; i++)
            {
                // Seeding with empty strings means a tooltip lookup never returns null before
                // SetButtonText is called.
                this.buttonTexts[i] = string.Empty;
            }

            // position input box

            this.invalidValueFormat = InputConstants.InvalidPositionMessage;

            // These settings keep the box single-line and out of the tab order. Enter and Escape
            // are then handled by OnPositionKeyDown and OnPositionKeyPress instead.
            TextBox textBox = positionBox.TextBoxControl();

            textBox.AcceptsTab = false;
            textBox.TabStop = false;
            textBox.AcceptsReturn = false;
            textBox.Multiline = false;

            // The text, focus, key and mouse events of the inner TextBox are routed to this panel
            // so it can track edits, focus styling and the owner's events.
            textBox.TextChanged += new EventHandler(this.OnPositionTextChanged);
            textBox.GotFocus += new EventHandler(this.OnPositionGotFocus);
            textBox.LostFocus += new EventHandler(this.OnPositionLostFocus);
            textBox.KeyDown += new KeyEventHandler(this.OnPositionKeyDown);
            textBox.KeyUp += new KeyEventHandler(this.OnPositionKeyUp);
            textBox.KeyPress += new KeyPressEventHandler(this.OnPositionKeyPress);
            textBox.MouseDown += new MouseEventHandler(this.OnPositionMouseDown);
            textBox.MouseMove += new MouseEventHandler(this.OnPositionMouseMove);
            textBox.MouseUp += new MouseEventHandler(this.OnPositionMouseUp);

            // Marks setup as done, after the whole tree, the item list and the event wiring are in
            // place.
            this.SetInitialized(true);
        }

        #region implements IImageOptions

        /// <summary>
        /// ImageStyleApplier instances receive this panel at construction. These explicit members
        /// expose the current image size, alignment and scaling through IImageOptions by forwarding
        /// to the internal getters.
        /// </summary>
        System.Drawing.Size IImageOptions.ImageSize
        {
            get
            {
                return this.ImageSize();
            }
        }

        InputImageAlignment IImageOptions.ImageAlignment
        {
            get
            {
                return this.ImageAlignment();
            }
        }

        InputImageScaling IImageOptions.ImageScaling
        {
            get
            {
                return this.ImageScaling();
            }
        }

        #endregion

        /// <summary>
        /// Returns the field itself, so callers see later changes and any change they make affects
        /// separator and button styling.
        /// </summary>
        internal ArrayList NavigatorItems()
        {
            return this.items;
        }

        internal InputNavigatorItems VisibleItems()
        {
            return this.visibleItems;
        }

        /// <summary>
        /// Applies a flags value to ten elements. The separators and the edit, save and reload
        /// buttons are left alone. For example, MoveFirstButton | MoveLastButton hides the other
        /// eight, and the separators then resize on the next restyle. Setting the value already
        /// held does nothing.
        /// </summary>
        internal void VisibleItems(InputNavigatorItems A_0)
        {
            if (this.visibleItems != A_0)
            {
                this.visibleItems = A_0;

                // update band items visibility
                this.moveFirstButton.SetVisible(this.IsItemVisible(InputNavigatorItems.MoveFirstButton));
                this.movePreviousButton.SetVisible(this.IsItemVisible(InputNavigatorItems.MovePreviousButton));
                this.positionBox.SetVisible(this.IsItemVisible(InputNavigatorItems.PositionInputBox));
                this.countLabel.SetVisible(this.IsItemVisible(InputNavigatorItems.CountLabel));
                this.moveNextButton.SetVisible(this.IsItemVisible(InputNavigatorItems.MoveNextButton));
                this.moveLastButton.SetVisible(this.IsItemVisible(InputNavigatorItems.MoveLastButton));
                this.addNewButton.SetVisible(this.IsItemVisible(InputNavigatorItems.AddNewButton));
                this.deleteButton.SetVisible(this.IsItemVisible(InputNavigatorItems.DeleteButton));
                this.applyButton.SetVisible(this.IsItemVisible(InputNavigatorItems.ApplyButton));
                this.cancelButton.SetVisible(this.IsItemVisible(InputNavigatorItems.CancelButton));

                this.InvalidateLayout();
            }
        }

        internal bool EditModeEnabled()
        {
            return this.editModeEnabled;
        }

        /// <summary>
        /// Edit button visibility follows this flag directly and is independent of VisibleItems.
        /// Only a real change triggers a layout pass.
        /// </summary>
        internal void EditModeEnabled(bool A_0)
        {
            if (this.editModeEnabled != A_0)
            {
                this.editModeEnabled = A_0;

                // update band items visibility
                this.editButton.SetVisible(A_0);

                this.InvalidateLayout();
            }
        }

        internal bool SaveEnabled()
        {
            return this.saveEnabled;
        }

        /// <summary>
        /// Same pattern as EditModeEnabled, for the Save button.
        /// </summary>
        internal void SaveEnabled(bool A_0)
        {
            if (this.saveEnabled != A_0)
            {
                this.saveEnabled = A_0;

                // update band items visibility
                this.saveButton.SetVisible(A_0);

                this.InvalidateLayout();
            }
        }

        internal bool ReloadEnabled()
        {
            return this.reloadEnabled;
        }

        /// <summary>
        /// Same pattern as EditModeEnabled, for the Reload button.
        /// </summary>
        internal void ReloadEnabled(bool A_0)
        {
            if (this.reloadEnabled != A_0)
            {
                this.reloadEnabled = A_0;

                // update band items visibility
                this.reloadButton.SetVisible(A_0);

                this.InvalidateLayout();
            }
        }

        internal Size ImageSize()
        {
            return this.imageSize;
        }

        /// <summary>
        /// Compares width and height separately, so a new Size with equal dimensions causes no
        /// layout pass. The default is InputUtil.NotSetSize.
        /// </summary>
        internal void ImageSize(Size A_0)
        {
            if (this.imageSize.Width != A_0.Width ||
                this.imageSize.Height != A_0.Height)
            {
                this.imageSize = A_0;

                this.InvalidateLayout();
            }
        }

        internal InputImageAlignment ImageAlignment()
        {
            return this.imageAlignment;
        }

        internal void ImageAlignment(InputImageAlignment A_0)
        {
            if (this.imageAlignment != A_0)
            {
                this.imageAlignment = A_0;

                this.InvalidateLayout();
            }
        }

        internal InputImageScaling ImageScaling()
        {
            return this.imageScaling;
        }

        internal void ImageScaling(InputImageScaling A_0)
        {
            if (this.imageScaling != A_0)
            {
                this.imageScaling = A_0;

                this.InvalidateLayout();
            }
        }

        /// <summary>
        /// Returns positionBoxWidth, the unscaled width that ApplyStyle and ApplyThemeStyle scale
        /// into the position box's pixel width.
        /// </summary>
        internal int Spacing()
        {
            return this.positionBoxWidth;
        }

        /// <summary>
        /// Zero or negative values are ignored. Spacing(0) leaves the default of 50, while
        /// Spacing(80) stores 80 and invalidates the layout.
        /// </summary>
        internal void Spacing(int A_0)
        {
            if (this.positionBoxWidth != A_0 && A_0 > 0)
            {
                this.positionBoxWidth = A_0;

                this.InvalidateLayout();
            }
        }

        /// <summary>
        /// Each image getter and setter pair delegates storage to the matching ImageStyleApplier,
        /// so the panel keeps no image fields of its own.
        /// </summary>
        internal Image MoveFirstImage()
        {
            return this.moveFirstImage.Image();
        }

        internal void MoveFirstImage(Image A_0)
        {
            this.moveFirstImage.SetImage(A_0);
        }

        internal Image MovePreviousImage()
        {
            return this.movePreviousImage.Image();
        }

        internal void MovePreviousImage(Image A_0)
        {
            this.movePreviousImage.SetImage(A_0);
        }

        internal Image MoveNextImage()
        {
            return this.moveNextImage.Image();
        }

        internal void MoveNextImage(Image A_0)
        {
            this.moveNextImage.SetImage(A_0);
        }

        internal Image MoveLastImage()
        {
            return this.moveLastImage.Image();
        }

        internal void MoveLastImage(Image A_0)
        {
            this.moveLastImage.SetImage(A_0);
        }

        internal Image AddNewImage()
        {
            return this.addNewImage.Image();
        }

        internal void AddNewImage(Image A_0)
        {
            this.addNewImage.SetImage(A_0);
        }

        internal Image DeleteImage()
        {
            return this.deleteImage.Image();
        }

        internal void DeleteImage(Image A_0)
        {
            this.deleteImage.SetImage(A_0);
        }

        internal Image EditImage()
        {
            return this.editImage.Image();
        }

        internal void EditImage(Image A_0)
        {
            this.editImage.SetImage(A_0);
        }

        internal Image ApplyImage()
        {
            return this.applyImage.Image();
        }

        internal void ApplyImage(Image A_0)
        {
            this.applyImage.SetImage(A_0);
        }

        internal Image CancelImage()
        {
            return this.cancelImage.Image();
        }

        internal void CancelImage(Image A_0)
        {
            this.cancelImage.SetImage(A_0);
        }

        internal Image SaveImage()
        {
            return this.saveImage.Image();
        }

        internal void SaveImage(Image A_0)
        {
            this.saveImage.SetImage(A_0);
        }

        internal Image ReloadImage()
        {
            return this.reloadImage.Image();
        }

        internal void ReloadImage(Image A_0)
        {
            this.reloadImage.SetImage(A_0);
        }

        /// <summary>
        /// Read from moveNextButton only. The setter writes both step buttons, which keeps the two
        /// equal.
        /// </summary>
        internal int NavigationStep()
        {
            return this.moveNextButton.SmallStep();
        }

        /// <summary>
        /// MovePrevious and MoveNext in this class use fixed amounts of 1 and 10 and do not read
        /// these step values.
        /// </summary>
        internal void NavigationStep(int A_0)
        {
            this.movePreviousButton.SmallStep(A_0);
            this.moveNextButton.SmallStep(A_0);
        }

        internal int PageStep()
        {
            return this.moveNextButton.LargeStep();
        }

        /// <summary>
        /// Same pairing as NavigationStep, for the LargeStep value.
        /// </summary>
        internal void PageStep(int A_0)
        {
            this.movePreviousButton.LargeStep(A_0);
            this.moveNextButton.LargeStep(A_0);
        }

        internal HorizontalAlignment TextAlignment()
        {
            return this.textAlignment;
        }

        /// <summary>
        /// The alignment takes effect only at the next ApplyStyle or ApplyThemeStyle, which maps
        /// Left, Center and Right to near, center and far.
        /// </summary>
        internal void TextAlignment(HorizontalAlignment A_0)
        {
            if (this.textAlignment != A_0)
            {
                this.textAlignment = A_0;

                this.InvalidateLayout();
            }
        }

        internal string InvalidValueFormat()
        {
            return this.invalidValueFormat;
        }

        /// <summary>
        /// Stored as given, with no null check and no layout pass. The next failed validation uses
        /// it.
        /// </summary>
        internal void InvalidValueFormat(string A_0)
        {
            this.invalidValueFormat = A_0;
        }

        internal TextBox PositionTextBox()
        {
            return this.positionBox.TextBoxControl();
        }

        /// <summary>
        /// Returns the dock panel's fixed width, or -1 when that width is automatic. A dock panel
        /// set to 300 wide returns 300.
        /// </summary>
        internal override int SelectionStart()
        {
            if (!this.dockPanel.IsAutoWidth())
            {
                return this.dockPanel.GetWidth();
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Writes the dock panel width directly, with no change check.
        /// </summary>
        internal override void SelectionStart(int A_0)
        {
            this.dockPanel.SetWidth(A_0);
        }

        /// <summary>
        /// Mirrors SelectionStart using the dock panel height, with -1 meaning automatic.
        /// </summary>
        internal override int SelectionEnd()
        {
            if (!this.dockPanel.IsAutoHeight())
            {
                return this.dockPanel.GetHeight();
            }
            else
            {
                return -1;
            }
        }

        internal override void SelectionEnd(int A_0)
        {
            this.dockPanel.SetHeight(A_0);
        }

        /// <summary>
        /// Reports the position box as this element's content cell.
        /// </summary>
        internal override Cell Content()
        {
            return this.positionBox;
        }

        /// <summary>
        /// Adjusts paint arguments for three element names and returns true for them; any other
        /// name returns false with nothing changed. For NavigatorButton, pressed wins over hot, and
        /// a button that is neither keeps its background. TextBoxElement uses this panel's enabled,
        /// focus and hot state, while NormalText uses the painted cell's enabled state.
        /// </summary>
        protected override bool ApplyElementStyle(PaintArgs A_0, Cell A_1)
        {
            InputStyle style = ((StyleSetBuilder)A_0.StyleSource()).GetInputStyle();
            StyleColorSet colors = style.ColorSet;
            switch (A_0.ElementName())
            {
                case "NavigatorButton":
                    DecoratedCell button = (DecoratedCell)A_1;
                    if (button.IsPressed())
                    {
                        A_0.SetBackground(style.BrushSet.GetBrush(StyleBrush.ButtonPressed));
                    }
                    else if (button.IsHot())
                    {
                        A_0.SetBackground(style.BrushSet.GetBrush(StyleBrush.ButtonHot));
                    }
                    return true;

                case "TextBoxElement":
                    // The text box always gets a one-pixel border on every side, whether enabled
                    // or not.
                    A_0.SetBorderWidths(new BorderWidths(1, 1, 1, 1));
                    if (IsEnabledInTree())
                    {
                        A_0.SetForeColor(Owner().Style.AdjustColor(colors[StyleColor.BoxText]));
                        // Either keyboard focus or mouse hover on the panel selects the active
                        // border colour.
                        A_0.SetBorderBrush(colors.GetBrush(IsFocused() || IsHot() ? StyleColor.BoxActiveBorder : StyleColor.BoxBorder));
                        A_0.SetBackground(colors.GetFill(StyleColor.BoxBackground));
                    }
                    else
                    {
                        A_0.SetForeColor(colors[StyleColor.BoxDisabledText]);
                        A_0.SetBorderBrush(colors.GetBrush(StyleColor.BoxDisabledBorder));
                        A_0.SetBackground(colors.GetFill(StyleColor.BoxDisabledBackground));
                    }
                    return true;

                case "NormalText":
                    if (A_1.IsEnabledInTree())
                    {
                        A_0.SetForeColor(Owner().Style.AdjustColor(colors[StyleColor.Text]));
                    }
                    else
                    {
                        A_0.SetForeColor(colors[StyleColor.DisabledText]);
                    }
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Restyles the whole strip in a fixed order: outer box, panels, items, images, position
        /// box, count label. It ends with UpdateButtonStates and UpdateCountLabel, so every restyle
        /// also refreshes enabled states and the count text.
        /// </summary>
        internal override void ApplyStyle(StyleSetBuilder A_0)
        {
            this.ResetStyle();

            ElementStyle styles = Owner().Style;

            HtmlStyle outerBox = styles.CreateOuterStyle(this, A_0.GetCoreStyle(XCoreStyles.TopAlignedContents));

            // The outer style is built from the owner's style around a top-aligned core style.
            this.SetStyle(outerBox);

            // outer dock panel
            this.dockPanel.SetStyle(A_0.GetCoreStyle(XCoreStyles.SpreadContents));

            // contains buttons
            this.itemsPanel.SetStyle(A_0.GetCoreStyle(XCoreStyles.SpreadContents));

            // contains position box and count label
            this.centerPanel.SetStyle(A_0.GetCoreStyle(XCoreStyles.MiddleAlignedContents));

            // Elements that do not implement IStyleApplier are skipped by the as cast. Separators
            // styled here measure the visibility their neighbours have at this moment.
            for (int i = 0; i < this.items.Count; i++)
            {
                IStyleApplier item = items[i] as IStyleApplier;
                if (item != null) item.ApplyStyle(A_0);
            }

            // apply images

            this.moveFirstImage.ApplyStyle(A_0);
            this.movePreviousImage.ApplyStyle(A_0);
            this.moveNextImage.ApplyStyle(A_0);
            this.moveLastImage.ApplyStyle(A_0);
            this.addNewImage.ApplyStyle(A_0);
            this.deleteImage.ApplyStyle(A_0);
            this.editImage.ApplyStyle(A_0);

            this.applyImage.ApplyStyle(A_0);
            this.cancelImage.ApplyStyle(A_0);
            this.saveImage.ApplyStyle(A_0);
            this.reloadImage.ApplyStyle(A_0);

            // apply text box style
            HtmlStyle boxStyle = styles.CreateTextStyle(A_0.GetElementStyle(XElementStyles.TextBoxElement), true);
            // Converts the WinForms alignment into the style's arrange mode: Left to Near, Center
            // to Center, Right to Far.
            switch (this.textAlignment)
            {
                case HorizontalAlignment.Left:
                    boxStyle.SetHorizontalAlignment(ArrangeMode.Near);
                    break;

                case HorizontalAlignment.Center:
                    boxStyle.SetHorizontalAlignment(ArrangeMode.Center);
                    break;

                case HorizontalAlignment.Right:
                    boxStyle.SetHorizontalAlignment(ArrangeMode.Far);
                    break;
            }
            this.positionBox.SetStyle(boxStyle);

            // apply size of edit area
            this.positionBox.SetWidth(A_0.ScaleToPixels(positionBoxWidth));

            // apply element styles

            this.countLabel.SetStyle(styles.CreateTextStyle(A_0.GetCoreStyle(XCoreStyles.NormalText), false));

            // Button states depend on the CurrencyManager, so they are recomputed after restyling.
            this.UpdateButtonStates();

            this.UpdateCountLabel();
        }

        /// <summary>
        /// Theme counterpart of ApplyStyle. It follows the same order but takes its styles from the
        /// theme set and also calls UpdateBorder after the outer style is set.
        /// </summary>
        internal override void ApplyThemeStyle(InputPanelTheme.ThemeStyleSet2 A_0)
        {
            this.ResetStyle();

            ElementStyle styles = Owner().Style;

            HtmlStyle outerBox = styles.CreateThemeOuterStyle(A_0.GetNavigatorStyle(NavigatorStyles.Navigator));

            this.SetStyle(outerBox);
            this.UpdateBorder();
            // outer dock panel
            this.dockPanel.SetStyle(A_0.GetCoreStyle(CoreStyles.OuterElement));

            // contains buttons
            this.itemsPanel.SetStyle(A_0.GetCoreStyle(CoreStyles.OuterElement));

            // contains position box and count label
            this.centerPanel.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.CenterPanel));

            // Calls each item's theme path. Buttons pick one of four edge styles here based on
            // their visible neighbours.
            for (int i = 0; i < this.items.Count; i++)
            {
                IStyleApplier item = items[i] as IStyleApplier;
                if (item != null) item.ApplyThemeStyle(A_0);
            }

            // apply images

            this.moveFirstImage.ApplyStyle(A_0);
            this.movePreviousImage.ApplyStyle(A_0);
            this.moveNextImage.ApplyStyle(A_0);
            this.moveLastImage.ApplyStyle(A_0);
            this.addNewImage.ApplyStyle(A_0);
            this.deleteImage.ApplyStyle(A_0);
            this.editImage.ApplyStyle(A_0);

            this.applyImage.ApplyStyle(A_0);
            this.cancelImage.ApplyStyle(A_0);
            this.saveImage.ApplyStyle(A_0);
            this.reloadImage.ApplyStyle(A_0);

            // apply text box style
            ElementStyle boxStyle = styles.Clone();
            boxStyle.SetVerticalAlignment(InputContentAlignment.Near);
            switch (this.textAlignment)
            {
                case System.Windows.Forms.HorizontalAlignment.Left:
                    boxStyle.SetHorizontalAlignment(InputContentAlignment.Near);
                    break;
                case System.Windows.Forms.HorizontalAlignment.Center:
                    boxStyle.SetHorizontalAlignment(InputContentAlignment.Center);
                    break;
                case System.Windows.Forms.HorizontalAlignment.Right:
                    boxStyle.SetHorizontalAlignment(InputContentAlignment.Far);
                    break;
            }
            this.positionBox.SetStyle(boxStyle.MergeWith(A_0.GetCoreStyle(CoreStyles.TextBoxElement)));

            // apply size of edit area
            this.positionBox.SetWidth(A_0.ScaleLength(positionBoxWidth));


            // apply element styles

            this.countLabel.SetStyle(styles.CreateLabelStyle(A_0, this, true));

            this.UpdateButtonStates();

            this.UpdateCountLabel();
        }

        /// <summary>
        /// Restyles the text box only when IsHot() and the Hot flag in A_0 disagree. For example,
        /// IsHot() true with no Hot flag gives true XOR false, which is true. The null check covers
        /// calls made before InitializeControls has created the box.
        /// </summary>
        protected override void OnStyleChanged(CellState A_0)
        {
            if (this.positionBox != null &&
                IsHot() ^ ((A_0 & CellState.Hot) == CellState.Hot))
            {
                this.UpdateTextBoxStyle();
            }
        }

        /// <summary>
        /// A detached panel is only invalidated. Otherwise the position box's current style has its
        /// background and border colour rewritten from the theme's TextBoxElement style, using the
        /// active variant while hot or focused. With no InputPanel or no style, nothing changes and
        /// nothing is invalidated.
        /// </summary>
        internal override void UpdateTextBoxStyle()
        {
            if (IsDetached())
            {
                Invalidate();
                return;
            }

            HtmlStyle box = positionBox.GetStyle();
            C1.Win.C1InputPanel.C1InputPanel ip = Owner().InputPanel;

            if (ip != null && box != null)
            {
                InputPanelTheme.ThemeStyleSet2 theStyles = ip.ThemeStyleSet;
                HtmlStyle element = theStyles.GetCoreStyle(CoreStyles.TextBoxElement);

                if (IsHot() || IsFocused())
                {
                    box.SetBackground(element.ActiveStyle().Background());
                    box.SetBorderColor(element.ActiveStyle().BorderColor());
                }
                else
                {
                    box.SetBackground(element.Background());
                    box.SetBorderColor(element.BorderColor());
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Closing is blocked only when the box holds edited text that fails ValidatePosition.
        /// Unedited text never blocks.
        /// </summary>
        public override void OnBeforeClose(CancelEventArgs A_0)
        {
            // commit unsaved changes when position changes
            if (IsTextModified() && !ValidatePosition())
            {
                A_0.Cancel = true;
            }
        }
        /// <summary>
        /// Commits edited text without calling ValidatePosition. CommitPosition ignores text that
        /// does not parse or is out of range.
        /// </summary>
        public override void OnDeactivate(EventArgs A_0)
        {
            if (IsTextModified())
            {
                this.CommitPosition();
            }
        }

        /// <summary>
        /// While the box text is modified, Enter and Escape return true without reaching the base
        /// handler. Every other key goes to the base.
        /// </summary>
        public override bool ProcessNavigatorKey(Keys A_0)
        {
            if (IsTextModified())
            {
                if (A_0 == Keys.Enter || A_0 == Keys.Escape)
                {
                    return true;
                }
            }
            return base.ProcessNavigatorKey(A_0);
        }

        /// <summary>
        /// Entering the panel moves keyboard focus into the position TextBox.
        /// </summary>
        public override void OnEnter(EventArgs A_0)
        {
            base.OnEnter(A_0);

            // focus the editing box
            this.PositionTextBox().Focus();
        }

        public override void OnClick(EventArgs A_0)
        {
            this.Activate(true);
        }

        /// <summary>
        /// A negative delta moves forward and a positive delta moves back. The wheel counts as
        /// handled even when the matching button is disabled, and only a zero delta returns false.
        /// Ctrl must be the only modifier, so Ctrl+Shift steps by one.
        /// </summary>
        internal override bool OnMouseWheel(MouseEventArgs A_0)
        {
            // "mousewheel" moves to the next or previous item
            // hold Ctrl to skip 10 items
            if (A_0.Delta < 0)
            {
                if (moveNextButton.IsEnabled())
                {
                    this.MoveNext(Control.ModifierKeys == Keys.Control);
                }
                return true;
            }

            if (A_0.Delta > 0)
            {
                if (movePreviousButton.IsEnabled())
                {
                    this.MovePrevious(Control.ModifierKeys == Keys.Control);
                }
                return true;
            }
            return false;
        }

        #region properties

        /// <summary>
        /// The cast holds as long as the owner is the InputDataNavigator passed to the constructor.
        /// </summary>
        private InputDataNavigator Navigator()
        {
            return (InputDataNavigator)this.Owner();
        }

        /// <summary>
        /// Every bit of A_0 must be set. If visibleItems is MoveFirstButton | MoveNextButton,
        /// asking for MoveFirstButton returns true and asking for MoveLastButton returns false.
        /// </summary>
        private bool IsItemVisible(InputNavigatorItems A_0)
        {
            return ((this.visibleItems & A_0) == A_0);
        }

        #endregion

        /// <summary>
        /// Finds the nearest visible item on each side of index A_0, skipping hidden ones. Each
        /// flag is true only when that neighbour exists and is not a separator. For
        /// movePreviousButton at index 1, the left neighbour is moveFirstButton, so A_1 is true;
        /// the right neighbour is separator1, so A_2 is false.
        /// </summary>
        internal void GetNeighbourFlags(int A_0, out bool A_1, out bool A_2)
        {
            // left item
            int left = A_0 - 1;

            while (left >= 0 && !((Cell)this.items[left]).IsVisible())
            {
                left--;
            }

            // right item
            int right = A_0 + 1;

            while (right < this.items.Count && !((Cell)this.items[right]).IsVisible())
            {
                right++;
            }

            A_1 = (left >= 0 && !(this.items[left] is NavigatorSeparator));
            A_2 = (right < this.items.Count && !(this.items[right] is NavigatorSeparator));
        }

        internal string GetButtonText(InputNavigatorButton A_0)
        {
            return this.buttonTexts[(int)A_0];
        }

        internal void SetButtonText(InputNavigatorButton A_0, string A_1)
        {
            // Null is stored as an empty string, which keeps tooltip lookups non-null.
            this.buttonTexts[(int)A_0] = (A_1 != null ? A_1 : string.Empty);
        }

        /// <summary>
        /// Reports the enabled state of nine buttons. Save, Reload and any other value fall through
        /// to true.
        /// </summary>
        internal bool IsButtonEnabled(InputNavigatorButton A_0)
        {
            switch (A_0)
            {
                case InputNavigatorButton.MoveFirst:
                    return this.moveFirstButton.IsEnabled();

                case InputNavigatorButton.MovePrevious:
                    return this.movePreviousButton.IsEnabled();

                case InputNavigatorButton.MoveNext:
                    return this.moveNextButton.IsEnabled();

                case InputNavigatorButton.MoveLast:
                    return this.moveLastButton.IsEnabled();

                case InputNavigatorButton.AddNew:
                    return this.addNewButton.IsEnabled();

                case InputNavigatorButton.Delete:
                    return this.deleteButton.IsEnabled();

                case InputNavigatorButton.Edit:
                    return this.editButton.IsEnabled();

                case InputNavigatorButton.Apply:
                    return this.applyButton.IsEnabled();

                case InputNavigatorButton.Cancel:
                    return this.cancelButton.IsEnabled();
            }
            return true;
        }

        /// <summary>
        /// Recomputes enabled states from the CurrencyManager. In design mode only the panel itself
        /// is enabled or disabled. Without a CurrencyManager the whole panel is disabled and
        /// repainted, and the per-button states stay as they were.
        /// </summary>
        internal void UpdateButtonStates()
        {
            // update buttons' states

            if (IsDesignMode())
            {
                // design
                this.SetEnabled(IsOwnerEnabled());

                return;
            }

            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm == null)
            {
                this.SetEnabled(false);
                this.Invalidate();
                return;
            }

            // True only when there is at least one record and a current position. A Position of -1
            // makes every position-dependent button disabled.
            bool bcnt = (cm.Count > 0 && cm.Position >= 0);

            bool position0 = bcnt && cm.Position == 0;
            // For Count 5 and Position 0, first and previous are disabled while next and last are
            // enabled. For Count 1, both flags are true, so all four move buttons are disabled.
            bool positionn = bcnt && cm.Position == cm.Count - 1;

            bool ro = this.Owner().IsReadOnly;
            this.SetEnabled(IsOwnerEnabled());

            // The panel joins the tab order only when there is a record to show and the position
            // box is visible.
            this.TabStop(bcnt && this.positionBox.IsVisible());
            this.positionBox.SetEnabled(IsOwnerEnabled() && bcnt);
            this.positionBox.Invalidate();

            this.moveFirstButton.SetEnabled(!position0 && bcnt);
            this.movePreviousButton.SetEnabled(!position0 && bcnt);

            this.moveNextButton.SetEnabled(!positionn && bcnt);
            this.moveLastButton.SetEnabled(!positionn && bcnt);

            // Add, delete and edit depend on the list's IBindingList permissions and the owner's
            // IsReadOnly.
            IBindingList ib = cm.List as IBindingList;
            if (ib != null)
            {
                // Add does not require bcnt, so it stays enabled on an empty list that allows new
                // rows.
                this.addNewButton.SetEnabled(ib.AllowNew && !ro);
                this.deleteButton.SetEnabled(bcnt && ib.AllowRemove && !ro);
                // Edit, Apply and Cancel share one condition, so they are always enabled or
                // disabled together.
                bool editing = bcnt && ib.AllowEdit && !ro;
                this.editButton.SetEnabled(editing);
                this.applyButton.SetEnabled(editing);
                this.cancelButton.SetEnabled(editing);
            }
            else
            {
                this.addNewButton.SetEnabled(false);
                this.deleteButton.SetEnabled(false);
                this.editButton.SetEnabled(false);
                this.applyButton.SetEnabled(false);
                this.cancelButton.SetEnabled(false);
            }
            // Save and Reload follow only the owner's enabled state, regardless of records or list
            // type.
            this.saveButton.SetEnabled(IsOwnerEnabled());

            this.reloadButton.SetEnabled(IsOwnerEnabled());
        }

        /// <summary>
        /// Clears any error and shows the current record number. Design mode shows an empty box, a
        /// missing CurrencyManager shows "0", and Position 4 shows "5".
        /// </summary>
        internal void ResetPositionText()
        {
            // cancel editing of position number

            this.ClearError();

            if (IsDesignMode())
            {
                // design
                this.positionBox.SetText(string.Empty);
            }
            else
            {
                CurrencyManager cm = this.Navigator().CurrencyManager;

                if (cm == null)
                {
                    this.positionBox.SetText("0");
                }
                else
                {
                    // display 1-based number
                    int pos = cm.Position + 1;

                    // Position -1 also displays "0".
                    this.positionBox.SetText(pos.ToString());
                }
            }

            // The modified flag is cleared last, after the text is set, so the displayed number
            // counts as unedited.
            this.SetTextModified(false);
        }

        /// <summary>
        /// Design mode shows the raw format string. At run time the format receives the record
        /// count, or 0 without a CurrencyManager. A format such as "of {0}" with 12 records gives
        /// "of 12".
        /// </summary>
        internal void UpdateCountLabel()
        {
            if (this.IsDesignMode())
            {
                // design
                this.countLabel.SetText(this.Navigator().CountLabelFormat);
                return;
            }

            CurrencyManager cm = this.Navigator().CurrencyManager;

            this.countLabel.SetText(string.Format(this.Navigator().CountLabelFormat, (cm != null ? cm.Count : 0)));
        }

        /// <summary>
        /// Lets the owner's OnError handler set Handled to absorb a failure. Otherwise the original
        /// exception is thrown again from here.
        /// </summary>
        private void HandleError(InputNavigatorButton A_0, Exception A_1)
        {
            InputNavigatorErrorEventArgs ex = new InputNavigatorErrorEventArgs(A_0, A_1);

            Navigator().OnError(ex);

            if (ex.Handled == false)
            {
                throw A_1;
            }
        }

        /// <summary>
        /// Does nothing without a CurrencyManager or with an empty list.
        /// </summary>
        internal void MoveToFirst()
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null && cm.Count > 0)
            {
                try
                {
                    cm.Position = 0;
                }
                catch (Exception ex)
                {
                    this.HandleError(InputNavigatorButton.MoveFirst, ex);
                }
            }
        }

        /// <summary>
        /// Steps back 1 record, or 10 when A_0 is true, and stops at the first record. From
        /// Position 3 with A_0 true, 3 - 10 = -7 is clamped to 0.
        /// </summary>
        internal void MovePrevious(bool A_0)
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null && cm.Count > 0)
            {
                int pos = cm.Position - (A_0 ? 10 : 1);
                if (pos < 0)
                {
                    pos = 0;
                }
                try
                {
                    cm.Position = pos;
                }
                catch (Exception ex)
                {
                    this.HandleError(InputNavigatorButton.MovePrevious, ex);
                }
            }
        }

        /// <summary>
        /// Steps forward 1 record, or 10 when A_0 is true, and stops at the last record. From
        /// Position 5 of 8 with A_0 true, 15 is clamped to 7.
        /// </summary>
        internal void MoveNext(bool A_0)
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null && cm.Count > 0)
            {
                int pos = cm.Position + (A_0 ? 10 : 1);
                if (pos >= cm.Count)
                {
                    pos = cm.Count - 1;
                }
                try
                {
                    cm.Position = pos;
                }
                catch (Exception ex)
                {
                    this.HandleError(InputNavigatorButton.MoveNext, ex);
                }
            }
        }

        /// <summary>
        /// Sets the last index, Count - 1, when the list is not empty.
        /// </summary>
        internal void MoveToLast()
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null && cm.Count > 0)
            {
                try
                {
                    cm.Position = cm.Count - 1;
                }
                catch (Exception ex)
                {
                    this.HandleError(InputNavigatorButton.MoveLast, ex);
                }
            }
        }

        /// <summary>
        /// Needs no existing records. It checks only AllowNew and not the owner's IsReadOnly, which
        /// UpdateButtonStates uses only to disable the button. Lists that are not IBindingList are
        /// ignored.
        /// </summary>
        internal void AddNewRecord()
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null)
            {
                IBindingList list = (cm.List as IBindingList);

                if (list != null && list.AllowNew)
                {
                    try
                    {
                        cm.AddNew();
                    }
                    catch (Exception ex)
                    {
                        this.HandleError(InputNavigatorButton.AddNew, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current record only when the list allows removal and Position is in range.
        /// The owner's OnDeleting receives a CancelEventArgs first, and setting Cancel stops the
        /// removal.
        /// </summary>
        internal void DeleteRecord()
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null && cm.Count > 0)
            {
                IBindingList list = (cm.List as IBindingList);

                if (list != null && list.AllowRemove)
                {
                    int pos = cm.Position;
                    if (pos >= 0 && pos < cm.Count)
                    {
                        CancelEventArgs ex = new CancelEventArgs();

                        this.Navigator().OnDeleting(ex);

                        if (ex.Cancel == false)
                        {
                            try
                            {
                                cm.RemoveAt(pos);
                            }
                            catch (Exception ex2)
                            {
                                this.HandleError(InputNavigatorButton.Delete, ex2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does not change data itself. It passes the current 0-based position to the owner's
        /// OnEditing, and any exception thrown from there goes to HandleError as an Edit failure.
        /// </summary>
        internal void EditRecord()
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null && cm.Count > 0)
            {
                IBindingList list = (cm.List as IBindingList);

                if (list != null && list.AllowEdit)
                {
                    int pos = cm.Position;
                    if (pos >= 0 && pos < cm.Count)
                    {
                        try
                        {
                            this.Navigator().OnEditing(pos);
                        }
                        catch (Exception ex)
                        {
                            this.HandleError(InputNavigatorButton.Edit, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends the current edit whenever the list allows editing, even with zero records.
        /// </summary>
        internal void ApplyEdit()
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null)
            {
                IBindingList list = (cm.List as IBindingList);

                if (list != null && list.AllowEdit)
                {
                    try
                    {
                        cm.EndCurrentEdit();
                    }
                    catch (Exception ex)
                    {
                        this.HandleError(InputNavigatorButton.Apply, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the current edit under the same conditions as ApplyEdit.
        /// </summary>
        internal void CancelEdit()
        {
            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null)
            {
                IBindingList list = (cm.List as IBindingList);

                if (list != null && list.AllowEdit)
                {
                    try
                    {
                        cm.CancelCurrentEdit();
                    }
                    catch (Exception ex)
                    {
                        this.HandleError(InputNavigatorButton.Cancel, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Pending edits are ended before the owner's save event is raised. If ApplyEdit rethrows
        /// an unhandled error, the save event is not raised. The data-modified flag is cleared only
        /// when the position box is enabled, which needs an enabled owner and at least one record.
        /// </summary>
        internal void SaveData()
        {
            this.ApplyEdit();

            try
            {
                this.Navigator().RaiseSave();
            }
            catch (Exception ex)
            {
                this.HandleError(InputNavigatorButton.Save, ex);
            }

            if (this.positionBox.IsEnabledInTree())
            {
                this.SetDataModified(false);
            }
        }

        /// <summary>
        /// Mirrors SaveData: the current edit is cancelled before the owner's reload event is
        /// raised.
        /// </summary>
        internal void ReloadData()
        {
            this.CancelEdit();

            try
            {
                this.Navigator().RaiseReload();
            }
            catch (Exception ex)
            {
                this.HandleError(InputNavigatorButton.Reload, ex);
            }

            if (this.positionBox.IsEnabledInTree())
            {
                this.SetDataModified(false);
            }
        }

        /// <summary>
        /// Calls SetError only when an error is present.
        /// </summary>
        private void ClearError()
        {
            if (this.HasError())
            {
                this.SetError(string.Empty);
            }
        }

        /// <summary>
        /// Returns true without checking the text when there is no CurrencyManager or the list is
        /// empty. Otherwise the text must parse as an integer from 1 to Count. With Count 10, "10"
        /// passes, while "0", "11" and "abc" fail and show the error.
        /// </summary>
        private bool ValidatePosition()
        {
            this.ClearError();

            bool retVal = true;

            // check if the edited value is valid

            CurrencyManager cm = this.Navigator().CurrencyManager;

            if (cm != null && cm.Count > 0)
            {
                int pos;

                if (int.TryParse(this.positionBox.Text(), out pos) == false ||
                    pos <= 0 || pos > cm.Count)
                {
                    // The message is formatted with the current culture, using the rejected text
                    // as its only argument.
                    this.SetError(string.Format(
                            CultureInfo.CurrentCulture,
                            this.invalidValueFormat,
                            this.positionBox.Text()));

                    this.ShowError(true);

                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Converts the 1-based text to a 0-based index and moves through Navigator().Position,
        /// then notifies the owner. Text that does not parse or lands outside 0 to Count-1 is
        /// ignored. Typing "3" while at Position 7 gives index 2.
        /// </summary>
        private void CommitPosition()
        {
            // commit the value in the edit box

            CurrencyManager cm = this.Navigator().CurrencyManager;

            int pos;

            if (cm != null && int.TryParse(this.positionBox.Text(), out pos))
            {
                // editing is 1-based
                pos--;

                if (pos >= 0 && pos < cm.Count)
                {
                    // The direction is captured before the move so that a failure is reported as
                    // MovePrevious or MoveNext. An unchanged position is reported as MoveNext.
                    bool moveToPrev = (pos < cm.Position);
                    try
                    {
                        this.Navigator().Position = pos;

                        this.Owner().OnPositionChanged();
                    }
                    catch (Exception ex)
                    {
                        this.HandleError((moveToPrev == true ? InputNavigatorButton.MovePrevious : InputNavigatorButton.MoveNext), ex);
                    }

                    // The text is selected after the attempt, including when HandleError absorbed
                    // a failure.
                    this.PositionTextBox().SelectAll();
                }
            }
        }

        /// <summary>
        /// Restores the current record number, tells the owner the edit was cancelled, and selects
        /// the text for retyping.
        /// </summary>
        private void CancelPositionEdit()
        {
            // cancel editing of position number

            this.ResetPositionText();

            this.Owner().OnEditCanceled();

            this.PositionTextBox().SelectAll();
        }

        // buttons' clicking

        private void OnMoveFirstClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.MoveFirst);
        }

        private void OnMovePreviousClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.MovePrevious);
        }

        private void OnMoveNextClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.MoveNext);
        }

        private void OnMoveLastClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.MoveLast);
        }

        private void OnAddNewClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.AddNew);
        }

        private void OnDeleteClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.Delete);
        }

        private void OnEditClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.Edit);
        }

        private void OnApplyClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.Apply);
        }

        private void OnCancelClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.Cancel);
        }

        private void OnSaveClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.Save);
        }

        private void OnReloadClick(Object A_0, EventArgs A_1)
        {
            this.Navigator().PerformButtonClick(InputNavigatorButton.Reload);
        }

        // position edit area behavior

        private void OnPositionTextChanged(Object A_0, System.EventArgs A_1)
        {
            // Every text change marks the box as modified, which gates commit, validation, the
            // close check and Enter/Escape handling.
            this.SetTextModified(true);

            this.Owner().RaiseTextChanged();
        }

        /// <summary>
        /// The owner's KeyDown handlers run first, and if they set Handled the key is left alone.
        /// Enter commits only modified, valid text, and Escape cancels only modified text; both are
        /// always marked handled.
        /// </summary>
        private void OnPositionKeyDown(object A_0, System.Windows.Forms.KeyEventArgs A_1)
        {
            this.Owner().RaiseKeyDown(A_1);

            if (A_1.Handled)
            {
                return;
            }

            if (A_1.KeyData == Keys.Enter)
            {
                if (IsTextModified() && this.ValidatePosition())
                {
                    this.CommitPosition();
                }
                A_1.Handled = true;
                return;
            }

            if (A_1.KeyData == Keys.Escape)
            {
                if (IsTextModified())
                {
                    this.CancelPositionEdit();
                }
                A_1.Handled = true;
                return;
            }

            // KeyData must match exactly, so a modified key such as Shift+Up reaches the final
            // else and stays unhandled. Each navigation key is checked against the enabled state
            // its button got in UpdateButtonStates.
            if (A_1.KeyData == Keys.Up)
            {
                if (movePreviousButton.IsEnabled())
                {
                    this.MovePrevious(false);
                }
            }
            else if (A_1.KeyData == Keys.PageUp)
            {
                if (movePreviousButton.IsEnabled())
                {
                    this.MovePrevious(true);
                }
            }
            else if (A_1.KeyData == Keys.Down)
            {
                if (this.moveNextButton.IsEnabled())
                {
                    this.MoveNext(false);
                }
            }
            else if (A_1.KeyData == Keys.PageDown)
            {
                if (this.moveNextButton.IsEnabled())
                {
                    this.MoveNext(true);
                }
            }
            else if (A_1.KeyData == Keys.Home)
            {
                if (this.moveFirstButton.IsEnabled())
                {
                    this.MoveToFirst();
                }
            }
            else if (A_1.KeyData == Keys.End)
            {
                if (this.moveLastButton.IsEnabled())
                {
                    this.MoveToLast();
                }
            }
            else
            {
                return;
            }

            // Any recognised navigation key selects the text and is marked handled, even when its
            // button was disabled and no move happened.
            this.positionBox.SelectAllText();
            A_1.Handled = true;
        }

        private void OnPositionKeyPress(object A_0, System.Windows.Forms.KeyPressEventArgs A_1)
        {
            // Runs after the owner's KeyPress handlers and does nothing more when one of them
            // already handled the character.
            this.Owner().RaiseKeyPress(A_1);

            if (A_1.Handled)
            {
                return;
            }

            // kill some key characters:
            // Enter, Escape

            int ch = (int)A_1.KeyChar;
            if (ch == 13 || ch == 27)
            {
                A_1.Handled = true;
            }
        }

        private void OnPositionKeyUp(object A_0, System.Windows.Forms.KeyEventArgs A_1)
        {
            this.Owner().RaiseKeyUp(A_1);
        }

        /// <summary>
        /// Focus changes are ignored while the panel is suspended or initializing. The focus flag,
        /// the box style and the owner's GotFocus event are updated only on a real change.
        /// </summary>
        private void OnPositionGotFocus(System.Object A_0, System.EventArgs A_1)
        {
            if (IsSuspended() == true || IsInitializing() == true)
            {
                return;
            }

            if (!IsFocused())
            {
                this.SetFocused(true);

                this.UpdateTextBoxStyle();

                this.Owner().RaiseGotFocus();
            }
            // select all text only if MouseDown does not happen
            if (!InputUtil.IsMouseDownInControl(this.positionBox.TextBoxControl()))
            {
                this.positionBox.TextBoxControl().SelectAll();
            }
            else
            {
                this.SetSelectAllPending(true);
            }
        }

        private void OnPositionLostFocus(System.Object A_0, System.EventArgs A_1)
        {
            // Collapses the selection to the start of the text before the focus state is cleared.
            this.PositionTextBox().Select(0, 0);
            if (IsFocused())
            {
                this.SetFocused(false);

                this.UpdateTextBoxStyle();

                this.Owner().RaiseLostFocus();
            }
        }

        private void OnPositionMouseDown(object A_0, System.Windows.Forms.MouseEventArgs A_1)
        {
            this.HandleMouseDown(A_1, this.PositionTextBox());
        }

        private void OnPositionMouseMove(object A_0, System.Windows.Forms.MouseEventArgs A_1)
        {
            this.HandleMouseMove(A_1, this.PositionTextBox());
        }

        private void OnPositionMouseUp(object A_0, System.Windows.Forms.MouseEventArgs A_1)
        {
            this.HandleMouseUp(A_1, this.PositionTextBox());
            // Only a left-button release applies a pending select-all. The pending flag is cleared
            // after every release.
            if (A_1.Button == System.Windows.Forms.MouseButtons.Left && this.IsSelectAllPending())
            {
                this.positionBox.TextBoxControl().SelectAll();
            }
            this.SetSelectAllPending(false);
        }

        #region navigator items

        /// <summary>
        /// Spacer between groups whose width depends on its position in the panel's items list. It
        /// gets zero width at either end of the visible items, or when the nearest visible item
        /// before it is another separator. Two separators with only hidden items between them
        /// therefore show as one gap.
        /// </summary>
        internal class NavigatorSeparator : DragHandlerBase, IStyleApplier
        {
            private InputNavigatorPanel navigator;

            internal NavigatorSeparator(InputNavigatorPanel A_0)
            {
                this.navigator = A_0;
            }

            void IStyleApplier.ApplyStyle(StyleSetBuilder A_0)
            {
                // "separator"

                InputStyle style = A_0.GetInputStyle();
                InputPanelTheme.GetTheme(VisualStyle.System);

                // get position
                ArrayList fe = this.navigator.NavigatorItems();
                // IndexOf finds this separator in items, which holds the same instances that were
                // added to the tree.
                int beforeMe = fe.IndexOf(this);

                // find previous visible item
                int iBefore = beforeMe - 1;
                for (; iBefore >= 0 && !((Cell)fe[iBefore]).IsVisible(); iBefore--)
                {
                }

                // find next visible item
                int iAfter = beforeMe + 1;
                for (; iAfter < fe.Count && !((Cell)fe[iAfter]).IsVisible(); iAfter++)
                {
                }

                // get separator size between buttons
                int sep = 0;
                // Separators are never hidden here, so iAfter can stop on another separator. If
                // add, delete and edit are all hidden, separator4 keeps its width because its
                // previous item is moveLastButton, while separator5 gets 0 because its previous
                // item is separator4.
                if (iBefore >= 0 && iAfter < fe.Count &&
                    !(fe[iBefore] is NavigatorSeparator))
                {
                    sep = style.ConstSet[StyleConst.NavigatorSeparatorWidth];
                }

                ((Cell)this).SetSize(A_0.ToPixelSize(sep, 4));
                base.SetStyle((HtmlStyle)null);
            }

            /// <summary>
            /// Theme counterpart of the separator rule. It uses the same neighbour test, with a
            /// fixed length of 4 scaled by the theme instead of a style constant.
            /// </summary>
            void IStyleApplier.ApplyThemeStyle(InputPanelTheme.ThemeStyleSet2 A_0)
            {
                // "separator"

                // get position
                ArrayList fe = this.navigator.NavigatorItems();
                int beforeMe = fe.IndexOf(this);

                // find previous visible item
                int iBefore = beforeMe - 1;
                for (; iBefore >= 0 && !((Cell)fe[iBefore]).IsVisible(); iBefore--)
                {
                }

                // find next visible item
                int iAfter = beforeMe + 1;
                for (; iAfter < fe.Count && !((Cell)fe[iAfter]).IsVisible(); iAfter++)
                {
                }

                // get separator size between buttons
                int sep = 0;
                if (iBefore >= 0 && iAfter < fe.Count &&
                    !(fe[iBefore] is NavigatorSeparator))
                {
                    sep = 4;
                }

                ((Cell)this).SetSize(A_0.ScaleSize(sep, 4));
                base.SetStyle((HtmlStyle)null);
            }
        }

        /// <summary>
        /// Toolbar button that takes its tooltip from the panel's buttonTexts by button kind. The
        /// classic path gives every instance one NavigatorButton style, while the theme path picks
        /// an edge-aware style from its visible neighbours.
        /// </summary>
        internal class NavigatorCommandButton : DecoratedCell, ITextProvider, IStyleApplier
        {
            private InputNavigatorPanel navigator;

            private InputNavigatorButton button;

            internal NavigatorCommandButton(InputNavigatorPanel A_0, InputNavigatorButton A_1)
            {
                this.navigator = A_0;
                this.button = A_1;
            }

            string ITextProvider.ToolTipText
            {
                get
                {
                    return this.navigator.GetButtonText(this.button);
                }
            }

            void IStyleApplier.ApplyStyle(StyleSetBuilder A_0)
            {
                // style elements
                this.SetStyle(A_0.GetElementStyle(XElementStyles.NavigatorButton));
            }

            /// <summary>
            /// Left and right neighbours give ButtonCenter, only left gives ButtonRight, only right
            /// gives ButtonLeft, and neither gives Button. moveFirstButton, with no left item and a
            /// visible movePreviousButton, gets ButtonLeft.
            /// </summary>
            void IStyleApplier.ApplyThemeStyle(InputPanelTheme.ThemeStyleSet2 A_0)
            {
                bool draw_boundary_on_left;
                bool draw_boundary_on_right;

                this.navigator.GetNeighbourFlags(this.navigator.NavigatorItems().IndexOf(this), out draw_boundary_on_left, out draw_boundary_on_right);

                if (draw_boundary_on_left)
                {
                    if (draw_boundary_on_right)
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.ButtonCenter));
                    }
                    else
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.ButtonRight));
                    }
                }
                else
                {
                    if (draw_boundary_on_right)
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.ButtonLeft));
                    }
                    else
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.Button));
                    }
                }
            }


            /// <summary>
            /// A click activates the button, which raises the click handlers attached in
            /// InitializeControls.
            /// </summary>
            public override void OnClick(EventArgs A_0)
            {
                this.Activate(true);
            }
        }

        /// <summary>
        /// Same tooltip and style selection as NavigatorCommandButton, built on HotElementTracker.
        /// Previous and next use it, and it holds the SmallStep and LargeStep values read and
        /// written by NavigationStep and PageStep.
        /// </summary>
        internal class NavigatorStepButton : HotElementTracker, ITextProvider, IStyleApplier
        {
            private InputNavigatorPanel navigator;

            private InputNavigatorButton button;

            internal NavigatorStepButton(InputNavigatorPanel A_0, InputNavigatorButton A_1)
            {
                this.navigator = A_0;
                this.button = A_1;
            }

            string ITextProvider.ToolTipText
            {
                get
                {
                    return this.navigator.GetButtonText(this.button);
                }
            }

            void IStyleApplier.ApplyStyle(StyleSetBuilder A_0)
            {
                this.SetStyle(A_0.GetElementStyle(XElementStyles.NavigatorButton));
            }

            void IStyleApplier.ApplyThemeStyle(InputPanelTheme.ThemeStyleSet2 A_0)
            {
                bool draw_boundary_on_left;
                bool draw_boundary_on_right;

                this.navigator.GetNeighbourFlags(this.navigator.NavigatorItems().IndexOf(this), out draw_boundary_on_left, out draw_boundary_on_right);

                if (draw_boundary_on_left)
                {
                    if (draw_boundary_on_right)
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.ButtonCenter));
                    }
                    else
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.ButtonRight));
                    }
                }
                else
                {
                    if (draw_boundary_on_right)
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.ButtonLeft));
                    }
                    else
                    {
                        this.SetStyle(A_0.GetNavigatorStyle(NavigatorStyles.Button));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Shared by separators and buttons so that the style loops in ApplyStyle and
        /// ApplyThemeStyle can restyle each item without knowing its concrete type.
        /// </summary>
        private interface IStyleApplier
        {
            void ApplyStyle(StyleSetBuilder A_0);
            void ApplyThemeStyle(InputPanelTheme.ThemeStyleSet2 A_0);
        }
    }
}
