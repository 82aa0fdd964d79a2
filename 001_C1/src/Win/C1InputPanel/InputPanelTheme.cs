/*
 * Builds and caches the look of the input panel for each visual style, in two layers.
 * InputPanelTheme.GetItem creates at most one theme per VisualStyle on first request. Its
 * constructor pulls every state image it needs from the matching ThemeImages object and fills a
 * brush table chosen by style in InitBrushes. The nested ThemeStyleSet2 ties one such theme to one
 * owning C1InputPanel and, in BuildStyles, turns those images and brushes into HtmlStyle objects
 * stored in per-area arrays indexed by enum value. Callers construct the set, call BuildStyles,
 * read styles through the Get*Style methods, and call Release to drop the scaled separator bitmap
 * the set may own.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Holds the images and brushes shared by every panel that uses one visual style; instances are
	/// reached through GetItem, and the public constructor builds a fresh, uncached one.
	/// </summary>
	internal class InputPanelTheme : AppearanceEx
	{
		/// <summary>
		/// Cache of themes indexed by the integer value of VisualStyle, sized in the static
		/// constructor to the number of enum names, so a style's value must fall between zero and
		/// that count minus one.
		/// </summary>
		private static InputPanelTheme[] _items;

		/// <summary>
		/// Static readonly colors shared by all themes, whatever visual style is active; no theme
		/// instance can change them.
		/// </summary>
		internal static readonly Color BorderColor = Color.FromArgb(139, 139, 139);
		internal static readonly Color ErrorColor = Color.Red;

		/// <summary>
		/// Static brushes shared across all themes and panels; BuildStyles uses them as the hot
		/// text color of calendar day styles, regardless of the visual style.
		/// </summary>
		private static Brush _imageElementBrush = new SolidBrush(Color.FromArgb(0, 102, 204));
		private static Brush _imageElementPressedBrush = new SolidBrush(Color.FromArgb(177, 197, 252));

		/// <summary>
		/// Number of names in each style enum, filled once by the static constructor;
		/// ThemeStyleSet2 sizes its HtmlStyle arrays from these, so every enum value used as an
		/// index must be below its count.
		/// </summary>
		private static int _CoreStylesCount;
		private static int _ComboBoxStyleCount;
		private static int _GroupStyleCount;
		private static int _MenuStyleCount;
		private static int _NavigatorStyleCount;
		private static int _ScrollBarStyleCount;
		private static int _CalendarStyleCount;
		private static int _TrackBarStyleCount;

		/// <summary>
		/// The style this theme was built for; IsStyled, IsOffice2010 and the switch in InitBrushes
		/// all branch on it.
		/// </summary>
		private VisualStyle _vStyle;
		/// <summary>
		/// Image source for this style, obtained from ThemeImages.GetItem in the constructor and
		/// also read directly for the grip images.
		/// </summary>
		private ThemeImages _vsr;
		/// <summary>
		/// Brush table indexed by InputThemeBrush value; allocated in InitBrushes and filled per
		/// style, so entries a style's case does not set stay null.
		/// </summary>
		private Brush[] _visualStyleBrushes;
		/// <summary>
		/// Check box images indexed by the integer value of CheckBoxState, so GetCheckBoxImage can
		/// look up a state without a switch.
		/// </summary>
		private Image[] _checkBx;
		/// <summary>
		/// Radio button images indexed by the integer value of RadioButtonState, filled the same
		/// way as the check box table.
		/// </summary>
		private Image[] _radioBt;
		/// <summary>
		/// Button body images for the normal and mouse-over look, returned only through BaseImage
		/// and SecondaryBaseImage.
		/// </summary>
		private Image _buttonBdy;
		private Image _buttonBdyA;
		private Image _splitBtnLightHot;
		/// <summary>
		/// Images from the ScrollBar*Image calls; besides their own accessors, _spinUp and
		/// _spinUpThumb are the normal back images of the horizontal scroll button and thumb styles
		/// in BuildStyles.
		/// </summary>
		private Image _spinUp;
		private Image _spinUpHot;
		private Image _spinUpThumb;
		private Image _spinUpThmHot;
		private Image _spinUpGripper;
		/// <summary>
		/// Images from the ScrollBarImage* calls; _spinDown and _spinDownThumb are the normal back
		/// images of the vertical scroll button and thumb styles in BuildStyles.
		/// </summary>
		private Image _spinDown;
		private Image _spinDownHot;
		private Image _spinDownThumb;
		private Image _spinDownThmHot;
		private Image _spinDownGripper;
		/// <summary>
		/// Combo box body and its drop-down state images, reached only through FlatImage and the
		/// ComboBoxDropDown accessors.
		/// </summary>
		private Image _comboBody;
		private Image _comboBodyN;
		private Image _combobBodyD;
		private Image _comboBodyE;
		private Image _comboBodyH;
		private Image _comboBodyP;
		/// <summary>
		/// Box-content variants of the text area images for the normal, disabled and active states.
		/// </summary>
		private Image _textAreaAltN;
		private Image _textAreaAltD;
		private Image _textAreaAltE;
		/// <summary>
		/// Plain text area images for the same three states, returned by the TextArea*Image
		/// accessors.
		/// </summary>
		private Image _textAreaN;
		private Image _textAreaD;
		private Image _textAreaE;
		/// <summary>
		/// Spin button images for the hot, editor-hot and pressed states of the up and down halves.
		/// </summary>
		private Image _upUpHot;
		private Image _upUpEditorHot;
		private Image _upUpPressed;
		private Image _upDownHot;
		private Image _upDownEditorHot;
		private Image _upDownPressed;
		/// <summary>
		/// Plus and minus images for a collapsible group, read through GroupCollapsedPlusImage and
		/// GroupCollapsedMinusImage.
		/// </summary>
		private Image _groupCollapsedState;
		private Image _groupExpandedState;
		private Image _gripImage;
		private Image _gripBackImage;
		/// <summary>
		/// Toggle button images for four states; BuildStyles reuses them as the back images of
		/// buttons, non-editable drop-downs and menu items.
		/// </summary>
		private Image _checkImage;
		private Image _checkImageDisabled;
		private Image _checkImageHot;
		private Image _checkImagePress;
		/// <summary>
		/// Normal image cell background, used as the base back image of menu image cells and toggle
		/// cells.
		/// </summary>
		private Image _imageCell;
		/// <summary>
		/// Drop-down arrow images for the normal, disabled and hot-pressed states, shared by the
		/// menu drop-down arrow and, for normal and disabled, the combo box arrow.
		/// </summary>
		private Image _dropDown;
		private Image _dropDownDisabled;
		private Image _dropDownPressed;
		/// <summary>
		/// Hot images for the button part and the drop-down part of a split button, used by both
		/// the menu split styles and the item split styles.
		/// </summary>
		private Image _splitBtnHot;
		private Image _splitDropHot;
		/// <summary>
		/// Date picker arrow images; in the date arrow style the pressed image serves both hot and
		/// pressed.
		/// </summary>
		private Image _ddDisabled;
		private Image _ddNormal;
		private Image _ddPressed;
		/// <summary>
		/// Progress bar frame plus the progress fill in normal and disabled form.
		/// </summary>
		private Image _progFk;
		private Image _progBdM;
		private Image _progFl;
		/// <summary>
		/// Spin arrow images obtained from UpDownImageArrow; they become the normal, hot and
		/// disabled back images of the spin arrow styles.
		/// </summary>
		private Image _scrollUp;
		private Image _scrollUpN;
		private Image _scrollUpD;
		private Image _scrollDown;
		private Image _scrollDownN;
		private Image _scrollDownD;
		/// <summary>
		/// Text area images for the normal, disabled and active states, fetched with the same calls
		/// as _textAreaN, _textAreaD and _textAreaE; BuildStyles uses these fields for text box
		/// back images.
		/// </summary>
		private Image _textFlatN;
		private Image _textFlatD;
		private Image _textFlatE;
		/// <summary>
		/// Combo box images for the hot arrow, a highlighted option, the grip handle and the top
		/// and bottom grip panels; the grip images are shared with the menu grip styles.
		/// </summary>
		private Image _comboArrow;
		private Image _comboOption;
		private Image _comboGrip;
		private Image _gripPanelBottom;
		private Image _gripPanelTop;
		private Image _groupHeader;
		/// <summary>
		/// Background image for a menu group header, painted over the MenuGroupHeader brush.
		/// </summary>
		private Image _menuGroupHeader;
		/// <summary>
		/// Image cell backgrounds for pressed menu toggle items, in variants with an image, without
		/// one, and right-to-left without one, each as normal, hot and disabled.
		/// </summary>
		private Image _mnuCtrlCheckPush;
		private Image _mnuCtrlCheckPushH;
		private Image _mnuCtrlCheckPushDis;
		private Image _mnuCtrlCheckPushNW;
		private Image _mnuCtrlCheckPushHNW;
		private Image _mnuCtrlCheckPushDisNW;
		private Image _mnuCtrlCheckPushRNW;
		private Image _mnuCtrlCheckPushRHNW;
		private Image _mnuCtrlCheckPushRDisNW;
		/// <summary>
		/// Submenu arrow images, the menu separator, and pressed images for the two halves of a
		/// split button.
		/// </summary>
		private Image _mnuCtrlArrowD;
		private Image _mnuCtrlArrowN;
		private Image _mnuSeparator;
		private Image _mnuSplitPress;
		private Image _mnuSplitDropPress;
		/// <summary>
		/// Segmented menu container images; LightHot, Disabled and Normal feed the menu split outer
		/// style, HotMenu the item split outer style.
		/// </summary>
		private Image _mnuSplitOut;
		private Image _mnuSplitOutD;
		private Image _mnuSplitOutN;
		private Image _mnuSplitOutM;
		/// <summary>
		/// Stack scroll button backgrounds and the arrows drawn on them at the near and far ends.
		/// </summary>
		private Image _stackNorm;
		private Image _stackHot;
		private Image _stackArrowUp;
		private Image _stackArrowDown;
		/// <summary>
		/// Toolbar button images for single, first, middle and last buttons, each in normal, hot,
		/// pressed and disabled form, used by the navigator button styles.
		/// </summary>
		private Image _navBtHot;
		private Image _navBtPress;
		private Image _navBtDis;
		private Image _navBt;
		private Image _navBtMiddle;
		private Image _navBtMiddleDis;
		private Image _navBtMiddleHot;
		private Image _navBtMiddlePress;
		private Image _navBtFirst;
		private Image _navBtFirstDis;
		private Image _navBtFirstHot;
		private Image _navBtFirstPress;
		private Image _navBtLast;
		private Image _navBtLastDis;
		private Image _navBtLastHot;
		private Image _navBtLastPress;
		/// <summary>
		/// Scroll bar arrow images; the plain names come from ScrollBarArrowButtonImage and feed
		/// the left and right arrows, the V names from ScrollBarArrowImageButton and feed the up
		/// and down arrows.
		/// </summary>
		private Image _srlleft;
		private Image _srlleftN;
		private Image _srlRight;
		private Image _srlRightN;
		private Image _srlleftV;
		private Image _srlleftVN;
		private Image _srlRightV;
		private Image _srlRightVN;
		/// <summary>
		/// Scroll bar button images for hot, pressed and disabled; the plain set feeds the
		/// horizontal button style, the V set the vertical one.
		/// </summary>
		private Image _srlHot;
		private Image _srlPress;
		private Image _srlDis;
		private Image _srlHotV;
		private Image _srlPressV;
		private Image _srlDisV;
		/// <summary>
		/// Scroll bar track images, normal and pressed, for the horizontal and vertical page
		/// styles.
		/// </summary>
		private Image _srlTrPress;
		private Image _srlTrImage;
		private Image _srlTrPressV;
		private Image _srlTrImageV;
		/// <summary>
		/// Scroll bar thumb images for hot, pressed and disabled, horizontal and V forms.
		/// </summary>
		private Image _srlThHot;
		private Image _srlThPress;
		private Image _srlThDis;
		private Image _srlThHotV;
		private Image _srlThPressV;
		private Image _srlThDisV;
		/// <summary>
		/// Calendar day cell images by state, the header panel image, and the previous and next
		/// buttons with their box-content variants, which back the year buttons.
		/// </summary>
		private Image _calFoc;
		private Image _calHot;
		private Image _calHotSel;
		private Image _calSel;
		private Image _calNow;
		private Image _calHead;
		private Image _prevMonth;
		private Image _prevMonthHot;
		private Image _nextMonth;
		private Image _nextMonthHot;
		private Image _prevMonthBx;
		private Image _prevMonthBxHot;
		private Image _nextMonthBx;
		private Image _nextMonthBxHot;
		/// <summary>
		/// Slider images: minus and plus buttons in four states each, the horizontal and vertical
		/// tracks, and the thumb in its plain and box-content forms.
		/// </summary>
		private Image _trPrev;
		private Image _trPrevDis;
		private Image _trPrevB;
		private Image _trPrevP;
		private Image _trNext;
		private Image _trNextDis;
		private Image _trNextB;
		private Image _trNextP;
		private Image _trImage;
		private Image _trImageV;
		private Image _trThBr;
		private Image _trThBrH;
		private Image _trThBrP;
		private Image _trThBrThumb;
		private Image _trThBrThumbH;
		private Image _trThBrThumbP;

		/// <summary>
		/// Runs once per process, before GetItem or ThemeStyleSet2 first use the static fields, so
		/// the cache and all style counts are sized up front.
		/// </summary>
		static InputPanelTheme()
		{
			// The cache has one slot per VisualStyle name; slots stay null until GetItem fills
			// them.
			string[] vstyles = Enum.GetNames(typeof(VisualStyle));
			_items = new InputPanelTheme[vstyles.Length];

			// The same variable is reused to count each style enum in turn; the counts only size
			// arrays, so their order here does not matter.
			string[] ns = Enum.GetNames(typeof(CoreStyles));
			_CoreStylesCount = ns.Length;
			ns = Enum.GetNames(typeof(ComboBoxStyles));
			_ComboBoxStyleCount = ns.Length;
			ns = Enum.GetNames(typeof(GroupStyles));
			_GroupStyleCount = ns.Length;
			ns = Enum.GetNames(typeof(MenuStyles));
			_MenuStyleCount = ns.Length;
			ns = Enum.GetNames(typeof(NavigatorStyles));
			_NavigatorStyleCount = ns.Length;
			ns = Enum.GetNames(typeof(ScrollBarStyles));
			_ScrollBarStyleCount = ns.Length;
			ns = Enum.GetNames(typeof(CalendarStyles));
			_CalendarStyleCount = ns.Length;
			ns = Enum.GetNames(typeof(TrackBarStyles));
			_TrackBarStyleCount = ns.Length;
		}

		/// <summary>
		/// Returns the cached theme for a style, building it on the first request; later calls for
		/// that style return the same object.
		/// </summary>
		public static InputPanelTheme GetItem(VisualStyle vStyle)
		{
			// The enum value is the cache index, so VisualStyle must run from zero without gaps
			// for every style to get its own slot.
			int i = (int)vStyle;
			InputPanelTheme item = _items[i];
			// A null slot means the style was never requested; the new theme is stored so its
			// images and brushes are built only once.
			if (item == null)
			{
				item = new InputPanelTheme(vStyle);
				_items[i] = item;
			}
			return item;
		}

		/// <summary>
		/// Background color of the window, used only by the fallback case of InitBrushes; it stays
		/// white unless the system window color is a color other than opaque white.
		/// </summary>
		internal Color WindowColor = Color.White;

		/// <summary>
		/// Builds all resources for one style: the base receives the style name, then brushes are
		/// made first and every image field is fetched from the style's ThemeImages object.
		/// </summary>
		public InputPanelTheme(VisualStyle vStyle)
			: base(vStyle.ToString())
		{
			_vStyle = vStyle;
			// vsr and _vsr refer to the same object; the local is used for most calls and the
			// field for the two grip images.
			ThemeImages vsr = ThemeImages.GetItem(vStyle);
			_vsr = vsr;

			// InitBrushes reads _vStyle, so the field must be set before this call.
			this.InitBrushes();

			// Array length is the highest state value plus one, so any state value is a valid
			// index; each slot is filled with the image at the matching position of the
			// ThemeImages list.
			_checkBx = new Image[(int)CheckBoxState.MixedDisabled + 1];
			_checkBx[(int)CheckBoxState.UncheckedNormal] = vsr.CheckBoxImage(0);
			_checkBx[(int)CheckBoxState.UncheckedHot] = vsr.CheckBoxImage(1);
			_checkBx[(int)CheckBoxState.UncheckedPressed] = vsr.CheckBoxImage(2);
			_checkBx[(int)CheckBoxState.UncheckedDisabled] = vsr.CheckBoxImage(3);
			_checkBx[(int)CheckBoxState.CheckedNormal] = vsr.CheckBoxImage(4);
			_checkBx[(int)CheckBoxState.CheckedHot] = vsr.CheckBoxImage(5);
			_checkBx[(int)CheckBoxState.CheckedPressed] = vsr.CheckBoxImage(6);
			_checkBx[(int)CheckBoxState.CheckedDisabled] = vsr.CheckBoxImage(7);
			_checkBx[(int)CheckBoxState.MixedNormal] = vsr.CheckBoxImage(8);
			_checkBx[(int)CheckBoxState.MixedHot] = vsr.CheckBoxImage(9);
			_checkBx[(int)CheckBoxState.MixedPressed] = vsr.CheckBoxImage(10);
			_checkBx[(int)CheckBoxState.MixedDisabled] = vsr.CheckBoxImage(11);

			// Same scheme as the check box table: length is the highest radio state value plus
			// one, filled in ThemeImages order 0 to 7.
			_radioBt = new Image[(int)RadioButtonState.CheckedDisabled + 1];
			_radioBt[(int)RadioButtonState.UncheckedNormal] = vsr.RadioButtonImage(0);
			_radioBt[(int)RadioButtonState.UncheckedHot] = vsr.RadioButtonImage(1);
			_radioBt[(int)RadioButtonState.UncheckedPressed] = vsr.RadioButtonImage(2);
			_radioBt[(int)RadioButtonState.UncheckedDisabled] = vsr.RadioButtonImage(3);
			_radioBt[(int)RadioButtonState.CheckedNormal] = vsr.RadioButtonImage(4);
			_radioBt[(int)RadioButtonState.CheckedHot] = vsr.RadioButtonImage(5);
			_radioBt[(int)RadioButtonState.CheckedPressed] = vsr.RadioButtonImage(6);
			_radioBt[(int)RadioButtonState.CheckedDisabled] = vsr.RadioButtonImage(7);

			// Button body and the light hot split button image are read once here and served
			// unchanged by their accessors.
			_buttonBdy = vsr.ButtonImage();
			_buttonBdyA = vsr.ButtonImageOver();
			_splitBtnLightHot = vsr.SplitButtonImage(SplitButtonState.LightHot);

			// The first image group comes from ScrollBarButtonImage, ScrollBarThumbImage and
			// ScrollBarGripperImage; the next group makes the same requests through the
			// ScrollBarImage* methods.
			_spinUp = vsr.ScrollBarButtonImage(ScrollBarButtonState.Normal); 
			_spinUpHot = vsr.ScrollBarButtonImage(ScrollBarButtonState.ScrollBarHot);
			_spinUpThumb = vsr.ScrollBarThumbImage(ScrollBarThumbState.Normal); 
			_spinUpThmHot = vsr.ScrollBarThumbImage(ScrollBarThumbState.ScrollBarHot);
			_spinUpGripper = vsr.ScrollBarGripperImage(ScrollBarGripperState.Normal);

			// Second image group, from the ScrollBarImage* variants with the same state arguments
			// as above.
			_spinDown = vsr.ScrollBarImageButton(ScrollBarButtonState.Normal);
			_spinDownHot = vsr.ScrollBarImageButton(ScrollBarButtonState.ScrollBarHot);
			_spinDownThumb = vsr.ScrollBarImageThumb(ScrollBarThumbState.Normal);
			_spinDownThmHot = vsr.ScrollBarImageThumb(ScrollBarThumbState.ScrollBarHot);
			_spinDownGripper = vsr.ScrollBarImageGripper(ScrollBarGripperState.Normal);

			_comboBody = vsr.ComboBoxImage();
			_comboBodyN = vsr.ComboBoxDropDownImage(ComboBoxDropDownState.Normal);
			_combobBodyD = vsr.ComboBoxDropDownImage(ComboBoxDropDownState.Disabled);
			_comboBodyE = vsr.ComboBoxDropDownImage(ComboBoxDropDownState.EditorHot);
			_comboBodyH = vsr.ComboBoxDropDownImage(ComboBoxDropDownState.Hot);
			_comboBodyP = vsr.ComboBoxDropDownImage(ComboBoxDropDownState.Pressed);

			_textAreaAltN = vsr.TextAreaImageBoxContent(TextAreaState.Normal);
			_textAreaAltD = vsr.TextAreaImageBoxContent(TextAreaState.Disabled);
			_textAreaAltE = vsr.TextAreaImageBoxContent(TextAreaState.Active);

			_textAreaN = vsr.TextAreaImage(TextAreaState.Normal);
			_textAreaD = vsr.TextAreaImage(TextAreaState.Disabled);
			_textAreaE = vsr.TextAreaImage(TextAreaState.Active);

			_upUpHot = vsr.SpinUpDownImageBt(SpinUpDownButtonState.UpHot);
			_upUpEditorHot = vsr.SpinUpDownImageBt(SpinUpDownButtonState.UpEditorHot);
			_upUpPressed = vsr.SpinUpDownImageBt(SpinUpDownButtonState.UpPressed);
			_upDownHot = vsr.SpinUpDownImageBt(SpinUpDownButtonState.DownHot);
			_upDownEditorHot = vsr.SpinUpDownImageBt(SpinUpDownButtonState.DownEditorHot);
			_upDownPressed = vsr.SpinUpDownImageBt(SpinUpDownButtonState.DownPressed);

			// Plus maps to the collapsed field and Minus to the expanded field.
			_groupCollapsedState = vsr.GroupCollapsedImage(GroupCollapsedState.Plus);
			_groupExpandedState = vsr.GroupCollapsedImage(GroupCollapsedState.Minus);
			_gripImage = _vsr.GripImage();
			_gripBackImage = _vsr.GripBackgroundImage();

			// Toggle button images in four states; BuildStyles reuses them as button, non-editable
			// drop-down, drop-down menu and menu item backgrounds.
			_checkImage = vsr.ToggleButtonImage(ToggleButtonState.Normal);
			_checkImageDisabled = vsr.ToggleButtonImage(ToggleButtonState.Disabled);
			_checkImageHot = vsr.ToggleButtonImage(ToggleButtonState.Hot);
			_checkImagePress = vsr.ToggleButtonImage(ToggleButtonState.Pressed);

			_imageCell = vsr.ImageCellImage(ImageCellStyle.Normal);
			_dropDown = vsr.DropDownArrowImage(DropDownArrowState.Normal);
			_dropDownDisabled = vsr.DropDownArrowImage(DropDownArrowState.Disabled);
			_dropDownPressed = vsr.DropDownArrowImage(DropDownArrowState.HotPressed);

			_splitBtnHot = vsr.SplitButtonImage(SplitButtonState.Hot);
			_splitDropHot = vsr.SplitButtonImage(SplitDropDownState.Hot);

			_ddDisabled = vsr.DatePickerDropDownArrowImage(DatePickerDropDownArrowState.Disabled);
			_ddNormal = vsr.DatePickerDropDownArrowImage(DatePickerDropDownArrowState.Normal);
			_ddPressed = vsr.DatePickerDropDownArrowImage(DatePickerDropDownArrowState.HotPressed);

			_progFk = vsr.ProgressBarFrameImage();
			_progBdM = vsr.ProgressBarProgressImage(ProgressBarProgressState.Disabled);
			_progFl = vsr.ProgressBarProgressImage(ProgressBarProgressState.Normal);

			_scrollUp = vsr.UpDownImageArrow(SpinUpDownArrowState.UpHot); 
			_scrollUpN = vsr.UpDownImageArrow(SpinUpDownArrowState.UpNormal); 
			_scrollUpD = vsr.UpDownImageArrow(SpinUpDownArrowState.UpDisabled);
			_scrollDown = vsr.UpDownImageArrow(SpinUpDownArrowState.DownHot); 
			_scrollDownN = vsr.UpDownImageArrow(SpinUpDownArrowState.DownNormal); 
			_scrollDownD = vsr.UpDownImageArrow(SpinUpDownArrowState.DownDisabled);

			// These three calls repeat the _textAreaN, _textAreaD and _textAreaE requests; both
			// sets of fields hold what TextAreaImage returns for each state.
			_textFlatN = vsr.TextAreaImage(TextAreaState.Normal);
			_textFlatD = vsr.TextAreaImage(TextAreaState.Disabled);
			_textFlatE = vsr.TextAreaImage(TextAreaState.Active);

			// The hot-pressed combo arrow becomes the hot and pressed image of the combo drop-down
			// arrow style; the same ComboBoxImage call as _comboBody supplies the option
			// highlight.
			_comboArrow = vsr.DropDownArrowImage(DropDownArrowState.ComboBoxHotPressed);
			_comboOption = vsr.ComboBoxImage();
			_comboGrip = vsr.ComboBoxGripImage();
			_gripPanelBottom = vsr.ComboBoxGripperImage(GripPanelStyle.Bottom);
			_gripPanelTop = vsr.ComboBoxGripperImage(GripPanelStyle.Top);
			_groupHeader = vsr.GroupHeaderImage();
			_menuGroupHeader = vsr.MenuGroupHeaderImage();

			// Pressed image cell variants for menu toggle items, chosen in BuildStyles by whether
			// the item has an image and by right-to-left layout.
			_mnuCtrlCheckPush = vsr.ImageCellImage(ImageCellStyle.PressedImage);
			_mnuCtrlCheckPushH = vsr.ImageCellImage(ImageCellStyle.PressedHotImage);
			_mnuCtrlCheckPushDis = vsr.ImageCellImage(ImageCellStyle.PressedDisabledImage);
			_mnuCtrlCheckPushNW = vsr.ImageCellImage(ImageCellStyle.PressedNoImage);
			_mnuCtrlCheckPushHNW = vsr.ImageCellImage(ImageCellStyle.PressedHotNoImage);
			_mnuCtrlCheckPushDisNW = vsr.ImageCellImage(ImageCellStyle.PressedDisabledNoImage);
			_mnuCtrlCheckPushRNW = vsr.ImageCellImage(ImageCellStyle.PressedRtlNoImage);
			_mnuCtrlCheckPushRHNW = vsr.ImageCellImage(ImageCellStyle.PressedRtlHotNoImage);
			_mnuCtrlCheckPushRDisNW = vsr.ImageCellImage(ImageCellStyle.PressedRtlDisabledNoImage);

			_mnuCtrlArrowD = vsr.SubMenuArrowImage(SubMenuArrowState.Disabled);
			_mnuCtrlArrowN = vsr.SubMenuArrowImage(SubMenuArrowState.Normal);
			_mnuSeparator = vsr.SeparatorImage();
			_mnuSplitPress = vsr.SplitButtonImage(SplitButtonState.Pressed);
			_mnuSplitDropPress = vsr.SplitButtonImage(SplitDropDownState.Pressed);

			_mnuSplitOut = vsr.SegmentedMenuButtonContainerImage(SplitOuterState.LightHot);
			_mnuSplitOutD = vsr.SegmentedMenuButtonContainerImage(SplitOuterState.Disabled);
			_mnuSplitOutN = vsr.SegmentedMenuButtonContainerImage(SplitOuterState.Normal);
			_mnuSplitOutM = vsr.SegmentedMenuButtonContainerImage(SplitOuterState.HotMenu);

			_stackNorm = vsr.MenuItemStackingImage(StackScrollButtonState.Normal);
			_stackHot = vsr.MenuItemStackingImage(StackScrollButtonState.Hot);

			_stackArrowUp = vsr.MenuItemStackingArrowImage(StackScrollArrowState.NearNormal);
			_stackArrowDown = vsr.MenuItemStackingArrowImage(StackScrollArrowState.FarNormal);

			// Toolbar button images: Single ones back the plain navigator button, and First,
			// Middle and Last back the left, center and right buttons.
			_navBtHot = vsr.ToolBarImageButton(ToolBarButtonState.SingleHot);
			_navBtPress = vsr.ToolBarImageButton(ToolBarButtonState.SinglePressed);
			_navBtDis = vsr.ToolBarImageButton(ToolBarButtonState.SingleDisabled);
			_navBt = vsr.ToolBarImageButton(ToolBarButtonState.SingleNormal);
			_navBtMiddle = vsr.ToolBarImageButton(ToolBarButtonState.MiddleNormal);
			_navBtMiddleDis = vsr.ToolBarImageButton(ToolBarButtonState.MiddleDisabled);
			_navBtMiddleHot = vsr.ToolBarImageButton(ToolBarButtonState.MiddleHot);
			_navBtMiddlePress = vsr.ToolBarImageButton(ToolBarButtonState.MiddlePressed);
			_navBtFirst = vsr.ToolBarImageButton(ToolBarButtonState.FirstNormal);
			_navBtFirstDis = vsr.ToolBarImageButton(ToolBarButtonState.FirstDisabled);
			_navBtFirstHot = vsr.ToolBarImageButton(ToolBarButtonState.FirstHot);
			_navBtFirstPress = vsr.ToolBarImageButton(ToolBarButtonState.FirstPressed);
			_navBtLast = vsr.ToolBarImageButton(ToolBarButtonState.LastNormal);
			_navBtLastDis = vsr.ToolBarImageButton(ToolBarButtonState.LastDisabled);
			_navBtLastHot = vsr.ToolBarImageButton(ToolBarButtonState.LastHot);
			_navBtLastPress = vsr.ToolBarImageButton(ToolBarButtonState.LastPressed);

			// UpLeft images serve the left and up arrows and DownRight images the right and down
			// arrows; only the Disabled and Normal states are fetched.
			_srlleft = vsr.ScrollBarArrowButtonImage(ScrollBarArrowState.UpLeftDisabled);
			_srlleftN = vsr.ScrollBarArrowButtonImage(ScrollBarArrowState.UpLeftNormal);
			_srlRight = vsr.ScrollBarArrowButtonImage(ScrollBarArrowState.DownRightDisabled);
			_srlRightN = vsr.ScrollBarArrowButtonImage(ScrollBarArrowState.DownRightNormal);
			_srlleftV = vsr.ScrollBarArrowImageButton(ScrollBarArrowState.UpLeftDisabled);
			_srlleftVN = vsr.ScrollBarArrowImageButton(ScrollBarArrowState.UpLeftNormal);
			_srlRightV = vsr.ScrollBarArrowImageButton(ScrollBarArrowState.DownRightDisabled);
			_srlRightVN = vsr.ScrollBarArrowImageButton(ScrollBarArrowState.DownRightNormal);
			_srlHot = vsr.ScrollBarButtonImage(ScrollBarButtonState.Hot);
			_srlPress = vsr.ScrollBarButtonImage(ScrollBarButtonState.Pressed);
			_srlDis = vsr.ScrollBarButtonImage(ScrollBarButtonState.Disabled);
			_srlHotV = vsr.ScrollBarImageButton(ScrollBarButtonState.Hot);
			_srlPressV = vsr.ScrollBarImageButton(ScrollBarButtonState.Pressed);
			_srlDisV = vsr.ScrollBarImageButton(ScrollBarButtonState.Disabled);
			_srlTrPress = vsr.ScrollBarTrackImage(ScrollBarTrackState.Pressed);
			_srlTrImage = vsr.ScrollBarTrackImage(ScrollBarTrackState.Normal);
			_srlTrPressV = vsr.ScrollBarImageTrack(ScrollBarTrackState.Pressed);
			_srlTrImageV = vsr.ScrollBarImageTrack(ScrollBarTrackState.Normal);
			_srlThHot = vsr.ScrollBarThumbImage(ScrollBarThumbState.Hot);
			_srlThPress = vsr.ScrollBarThumbImage(ScrollBarThumbState.Pressed);
			_srlThDis = vsr.ScrollBarThumbImage(ScrollBarThumbState.Disabled);
			_srlThHotV = vsr.ScrollBarImageThumb(ScrollBarThumbState.Hot);
			_srlThPressV = vsr.ScrollBarImageThumb(ScrollBarThumbState.Pressed);
			_srlThDisV = vsr.ScrollBarImageThumb(ScrollBarThumbState.Disabled);

			// Calendar day cell images for focused, hot, hot-selected, selected and today, then
			// the header panel and the month and box-content buttons.
			_calFoc = vsr.DayCellImage(DayCellState.Focused);
			_calHot = vsr.DayCellImage(DayCellState.Hot);
			_calHotSel = vsr.DayCellImage(DayCellState.HotSelected);
			_calSel = vsr.DayCellImage(DayCellState.Selected);
			_calNow = vsr.DayCellImage(DayCellState.Today);
			_calHead = vsr.HeaderPanel();
			_prevMonth = vsr.MonthYearButtonImage(MonthYearButtonState.Prev);
			_prevMonthHot = vsr.MonthYearButtonImage(MonthYearButtonState.PrevHot);
			_nextMonth = vsr.MonthYearButtonImage(MonthYearButtonState.Next);
			_nextMonthHot = vsr.MonthYearButtonImage(MonthYearButtonState.NextHot);
			_prevMonthBx = vsr.MonthYearButtonImageBoxContent(MonthYearButtonState.Prev);
			_prevMonthBxHot = vsr.MonthYearButtonImageBoxContent(MonthYearButtonState.PrevHot);
			_nextMonthBx = vsr.MonthYearButtonImageBoxContent(MonthYearButtonState.Next);
			_nextMonthBxHot = vsr.MonthYearButtonImageBoxContent(MonthYearButtonState.NextHot);

			// Slider button images; the B fields hold the Hot state and the P fields the Pressed
			// state.
			_trPrev = vsr.SliderButtonImage(SliderButtonState.PrevNormal);
			_trPrevDis = vsr.SliderButtonImage(SliderButtonState.PrevDisabled);
			_trPrevB = vsr.SliderButtonImage(SliderButtonState.PrevHot);
			_trPrevP = vsr.SliderButtonImage(SliderButtonState.PrevPressed);
			_trNext = vsr.SliderButtonImage(SliderButtonState.NextNormal);
			_trNextDis = vsr.SliderButtonImage(SliderButtonState.NextDisabled);
			_trNextB = vsr.SliderButtonImage(SliderButtonState.NextHot);
			_trNextP = vsr.SliderButtonImage(SliderButtonState.NextPressed);
			_trImage = vsr.SliderTrackImage();
			_trImageV = vsr.SliderTrackVerticalImage();
			_trThBr = vsr.SliderThumbImage(SliderThumbState.BottomRightNormal);
			_trThBrH = vsr.SliderThumbImage(SliderThumbState.BottomRightHot);
			_trThBrP = vsr.SliderThumbImage(SliderThumbState.BottomRightPressed);
			_trThBrThumb = vsr.SliderThumbImageBoxContent(SliderThumbState.BottomRightNormal);
			_trThBrThumbH = vsr.SliderThumbImageBoxContent(SliderThumbState.BottomRightHot);
			_trThBrThumbP = vsr.SliderThumbImageBoxContent(SliderThumbState.BottomRightPressed);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal VisualStyle Style()
		{
			return _vStyle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsStyled()
		{
			// Treats every style except System and Windows7 as styled; BuildStyles uses this for
			// the calendar header margin and grid color.
			return _vStyle != VisualStyle.System && _vStyle != VisualStyle.Windows7;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool IsOffice2010()
		{
			// True only for the three Office2010 styles; no other member of this class reads it.
			return _vStyle == VisualStyle.Office2010Black
				|| _vStyle == VisualStyle.Office2010Blue
				|| _vStyle == VisualStyle.Office2010Silver;
		}

		/// <summary>
		/// Looks the image up by state value in the table filled by the constructor; the state must
		/// be one whose slot was assigned.
		/// </summary>
		internal Image GetCheckBoxImage(CheckBoxState cState)
		{
			return _checkBx[(int)cState];
		}

		/// <summary>
		/// Looks the image up by state value in the radio table filled by the constructor.
		/// </summary>
		internal Image GetRadioButtonImage(RadioButtonState cState)
		{
			return _radioBt[(int)cState];
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image BaseImage()
		{
			return _buttonBdy;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image SecondaryBaseImage()
		{
			return _buttonBdyA;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image SplitButtonLightHotImage()
		{
			return _splitBtnLightHot;
		}

		/// <summary>
		/// The Alt accessors return the images fetched through the ScrollBar*Image methods.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarButtonNormalAlt()
		{
			return _spinUp; 
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarButtonScrollBarHotAlt()
		{
			return _spinUpHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarThumbNormalAlt()
		{
			return _spinUpThumb; 
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarThumbScrollBarHotAlt()
		{
			return _spinUpThmHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarGripperNormalAlt()
		{
			return _spinUpGripper;
		}

		/// <summary>
		/// These accessors return the images fetched through the ScrollBarImage* methods.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarButtonNormalImage()
		{
			return _spinDown;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarButtonScrollBarHotImage()
		{
			return _spinDownHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarThumbNormalImage()
		{
			return _spinDownThumb;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarThumbScrollBarHotImage()
		{
			return _spinDownThmHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ScrollBarGripperNormalImage()
		{
			return _spinDownGripper;
		}

		/// <summary>
		/// Returns the combo box body image.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Image FlatImage()
		{
			return _comboBody;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ComboBoxDropDownNormalImage()
		{
			return _comboBodyN;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ComboBoxDropDownDisabledImage()
		{
			return _combobBodyD;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ComboBoxDropDownEditorHotImage()
		{
			return _comboBodyE;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ComboBoxDropDownHotImage()
		{
			return _comboBodyH;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image ComboBoxDropDownPressedImage()
		{
			return _comboBodyP;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image TextAreaNormalAlt()
		{
			return _textAreaAltN;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image TextAreaDisabledAlt()
		{
			return _textAreaAltD;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image TextAreaActiveAlt()
		{
			return _textAreaAltE;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image TextAreaNormalImage()
		{
			return _textAreaN;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image TextAreaDisabledImage()
		{
			return _textAreaD;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image TextAreaActiveImage()
		{
			return _textAreaE;
		}

		/// <summary>
		/// Spin button images for the up and down halves, returned as fetched in the constructor.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Image SpinUpButtonUpHotImage()
		{
			return _upUpHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image SpinUpButtonUpEditorHotImage()
		{
			return _upUpEditorHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image SpinUpButtonUpPressedImage()
		{
			return _upUpPressed;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image SpinUpButtonDownHotImage()
		{
			return _upDownHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image SpinUpButtonDownEditorHotImage()
		{
			return _upDownEditorHot;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image SpinUpButtonDownPressedImage()
		{
			return _upDownPressed;
		}

		/// <summary>
		/// Returns the Plus image, stored in the collapsed field.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Image GroupCollapsedPlusImage()
		{
			return _groupCollapsedState; 
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image GroupCollapsedMinusImage()
		{
			return _groupExpandedState; 
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image GripImage()
		{
			return _gripImage;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal Image GripBackgroundImage()
		{
			return _gripBackImage;
		}

		/// <summary>
		/// Fills the brush table for the current style; the constructor calls it before any image
		/// is fetched.
		/// </summary>
		private void InitBrushes()
		{
			// Table size is the count of InputThemeBrush names, so GetBrush and Set can index it
			// by the enum value.
			string[] iTBrushs = Enum.GetNames(typeof(InputThemeBrush));

			_visualStyleBrushes = new Brush[iTBrushs.Length];
			// Each named style sets all eleven brushes; the default case covers System and any
			// other value, and reads system colors.
			switch (_vStyle)
			{
				case VisualStyle.Office2007Black:
					this.Set(InputThemeBrush.DefaultInner, new SolidBrush(Color.FromArgb(70, 70, 70)));
					// In Office2007Black the outer brush is white and differs from the dark inner
					// one; in the other named styles outer and inner are the same object.
					this.Set(InputThemeBrush.DefaultOuter, Brushes.White);
					// GetBrush reads a slot that was just set, so DefaultInner has to be assigned
					// before any brush that copies it.
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(167, 167, 167)));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(235, 235, 235)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(235, 235, 235)));
					this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 70, 70, 70)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(197, 197, 197)));
					this.Set(InputThemeBrush.TextArea, new SolidBrush(Color.FromArgb(232, 232, 232)));
					this.Set(InputThemeBrush.TextAreaDisabled, new SolidBrush(Color.FromArgb(239, 239, 239)));
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;
				case VisualStyle.Office2007Blue:
					this.Set(InputThemeBrush.DefaultInner, new SolidBrush(Color.FromArgb(21, 66, 139)));
					// Outer and combo option brushes reuse the inner brush object rather than
					// creating another brush of the same color.
					this.Set(InputThemeBrush.DefaultOuter, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(167, 167, 167)));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(221, 231, 238)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(221, 231, 238)));
					this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 164, 195, 235)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(119, 147, 185)));
					this.Set(InputThemeBrush.TextArea, new SolidBrush(Color.FromArgb(234, 242, 251)));
					this.Set(InputThemeBrush.TextAreaDisabled, new SolidBrush(Color.FromArgb(239, 239, 239)));
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;
				case VisualStyle.Office2007Silver:
					this.Set(InputThemeBrush.DefaultInner, new SolidBrush(Color.FromArgb(76, 83, 92)));
					this.Set(InputThemeBrush.DefaultOuter, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(167, 167, 167)));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(235, 235, 235)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(235, 235, 235)));
					this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 170, 174, 181)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(235, 235, 235)));
					this.Set(InputThemeBrush.TextArea, new SolidBrush(Color.FromArgb(232, 234, 236)));
					// Office2007Silver paints the disabled text area plain white, like the hot
					// one.
					this.Set(InputThemeBrush.TextAreaDisabled, Brushes.White);
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;
				case VisualStyle.Office2010Black:
					this.Set(InputThemeBrush.DefaultInner, new SolidBrush(Color.FromArgb(30, 30, 30)));
					// Office2010Black uses a light outer brush against its dark inner one, so
					// outer and inner text differ.
					this.Set(InputThemeBrush.DefaultOuter, new SolidBrush(Color.FromArgb(226, 226, 226)));
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(94, 94, 94)));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(180, 180, 180)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(180, 180, 180)));
					this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 139, 139, 139)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(82, 82, 82)));
					this.Set(InputThemeBrush.TextArea, new SolidBrush(Color.FromArgb(204, 204, 204)));
					this.Set(InputThemeBrush.TextAreaDisabled, new SolidBrush(Color.FromArgb(176, 176, 176)));
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;
				case VisualStyle.Office2010Blue:
					this.Set(InputThemeBrush.DefaultInner, new SolidBrush(Color.FromArgb(30, 57, 91)));
					this.Set(InputThemeBrush.DefaultOuter, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(135, 146, 159)));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(240, 245, 250)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(240, 245, 250)));
					this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 207, 221, 238)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(145, 166, 194)));
					this.Set(InputThemeBrush.TextArea, new SolidBrush(Color.FromArgb(237, 245, 253)));
					this.Set(InputThemeBrush.TextAreaDisabled, new SolidBrush(Color.FromArgb(237, 245, 253)));
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;
				case VisualStyle.Office2010Silver:
					this.Set(InputThemeBrush.DefaultInner, new SolidBrush(Color.FromArgb(59, 59, 59)));
					this.Set(InputThemeBrush.DefaultOuter, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(152, 152, 152)));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(206, 211, 216)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(206, 211, 216)));
					this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 233, 237, 241)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(191, 195, 199)));
					this.Set(InputThemeBrush.TextArea, new SolidBrush(Color.FromArgb(254, 254, 254)));
					this.Set(InputThemeBrush.TextAreaDisabled, new SolidBrush(Color.FromArgb(250, 250, 250)));
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;
				case VisualStyle.Windows7:
					this.Set(InputThemeBrush.DefaultInner, new SolidBrush(Color.FromArgb(30, 57, 91)));
					this.Set(InputThemeBrush.DefaultOuter, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultInner));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(141, 141, 141)));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(225, 232, 237)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(225, 232, 237)));
					this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 197, 207, 223)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(138, 156, 184)));
					this.Set(InputThemeBrush.TextArea, new SolidBrush(Color.FromArgb(243, 247, 252)));
					this.Set(InputThemeBrush.TextAreaDisabled, new SolidBrush(Color.FromArgb(250, 250, 250)));
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;
				// Fallback for System and every style without its own case; text and disabled
				// brushes come from system colors.
				default:
					// Color.FromArgb of ToArgb copies the current system color into a plain color,
					// so the brush holds the value read when this theme was built; GetItem does
					// not rebuild a cached theme.
					this.Set(InputThemeBrush.DefaultOuter, new SolidBrush(Color.FromArgb(SystemColors.ControlText.ToArgb())));
					// ComboBoxOption copies DefaultOuter, so DefaultOuter must be set first in
					// this case.
					this.Set(InputThemeBrush.ComboBoxOption, this.GetBrush(InputThemeBrush.DefaultOuter));
					this.Set(InputThemeBrush.Disabled, new SolidBrush(Color.FromArgb(SystemColors.GrayText.ToArgb())));
					this.Set(InputThemeBrush.GroupHeader, new SolidBrush(Color.FromArgb(215, 227, 240)));
					this.Set(InputThemeBrush.MenuGroupHeader, new SolidBrush(Color.FromArgb(238, 240, 246)));
					this.Set(InputThemeBrush.InputSeparator, new SolidBrush(Color.FromArgb(160, 160, 180)));

					// ToArgb packs alpha, red, green and blue into a signed int, and opaque white
					// packs to -1, so this test asks whether the system window color is opaque
					// white.
					int iBgColor = SystemColors.Window.ToArgb();
					if (iBgColor == -1)
					{
						// With a white window the inner text shares the outer system text brush
						// and the panel gets its own fixed gray.
						this.Set(InputThemeBrush.DefaultInner, this.GetBrush(InputThemeBrush.DefaultOuter));
						this.Set(InputThemeBrush.InputPanel, new SolidBrush(Color.FromArgb(255, 240, 240, 240)));
					}
					else
					{
						// Any other window color is recorded in WindowColor and used for the panel
						// background, with black inner text.
						WindowColor = Color.FromArgb(iBgColor);
						this.Set(InputThemeBrush.InputPanel, new SolidBrush(WindowColor));
						this.Set(InputThemeBrush.DefaultInner, Brushes.Black);
					}
					// All three text area brushes are white in the fallback case, whatever the
					// window color.
					this.Set(InputThemeBrush.TextArea, Brushes.White);
					this.Set(InputThemeBrush.TextAreaDisabled, Brushes.White);
					this.Set(InputThemeBrush.TextAreaHot, Brushes.White);
					break;

			}
		}

		/// <summary>
		/// Returns the brush stored for the slot, or null if the current style's case never set it.
		/// </summary>
		internal Brush GetBrush(InputThemeBrush ib)
		{
			return _visualStyleBrushes[(int)ib];
		}

		/// <summary>
		/// Stores a brush at the slot for its enum value, replacing any earlier one.
		/// </summary>
		private void Set(InputThemeBrush ib, Brush brush)
		{
			_visualStyleBrushes[(int)ib] = brush;
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected override string ThemeName()
		{
			return "C1InputPanel";
		}


		/// <summary>
		/// Per-panel style tables built from one theme; each area keeps an HtmlStyle array indexed
		/// by its own enum, filled by BuildStyles.
		/// </summary>
		[System.Reflection.DefaultMember("Item")]
		internal class ThemeStyleSet2
		{
			/// <summary>
			/// The panel whose scale and font zoom the margins, sizes and separator image are
			/// computed from.
			/// </summary>
			private C1InputPanel _owner;
			private InputPanelTheme _parent;

			/// <summary>
			/// One array per style area, sized from the static counts; every slot is null until
			/// BuildStyles assigns it.
			/// </summary>
			private HtmlStyle[] _coreStyles;
			private HtmlStyle[] _comboBoxStyles;
			private HtmlStyle[] _groupStyles;
			private HtmlStyle[] _menuStyles;
			private HtmlStyle[] _navigatorStyles;
			private HtmlStyle[] _scrollBarStyles;
			private HtmlStyle[] _calendarStyles;
			private HtmlStyle[] _trackBarStyles;

			/// <summary>
			/// Separator image resized for the current scale, created and disposed only by this
			/// set; null while the theme's own separator is used.
			/// </summary>
			private Image _imgSeparator;
			/// <summary>
			/// Scale the separator was last built for; it starts at 0, so the first BuildStyles at
			/// any nonzero scale enters the rebuild step.
			/// </summary>
			private float _scaleFactor;

			/// <summary>
			/// Only allocates the empty arrays; styles exist only after BuildStyles runs.
			/// </summary>
			internal ThemeStyleSet2(C1InputPanel owner
				, InputPanelTheme parent)
			{
				_owner = owner;
				_parent = parent;

				_coreStyles = new HtmlStyle[InputPanelTheme._CoreStylesCount];
				_comboBoxStyles = new HtmlStyle[InputPanelTheme._ComboBoxStyleCount];
				_groupStyles = new HtmlStyle[InputPanelTheme._GroupStyleCount];
				_menuStyles = new HtmlStyle[InputPanelTheme._MenuStyleCount];
				_navigatorStyles = new HtmlStyle[InputPanelTheme._NavigatorStyleCount];
				_scrollBarStyles = new HtmlStyle[InputPanelTheme._ScrollBarStyleCount];
				_calendarStyles = new HtmlStyle[InputPanelTheme._CalendarStyleCount];
				_trackBarStyles = new HtmlStyle[InputPanelTheme._TrackBarStyleCount];
			}

			/// <summary>
			/// Disposes any scaled separator this set made; the theme's own images are left alone.
			/// </summary>
			internal void Release()
			{
				this.ResetInputStyle();
			}

			/// <summary>
			/// Acts only if a scaled image exists: disposes it, clears the field, and marks the
			/// scale as 1 so the next build at scale 1 skips the rebuild step.
			/// </summary>
			private void ResetInputStyle()
			{
				if (_imgSeparator != null)
				{
					_imgSeparator.Dispose();
					_imgSeparator = null;
					_scaleFactor = 1.0f;
				}
			}

			[System.Runtime.CompilerServices.SpecialName]
			public C1InputPanel Owner()
			{ 
				return _owner; 
			}

			[System.Runtime.CompilerServices.SpecialName]
			public InputPanelTheme Theme()
			{ 
				return _parent; 
			}

			/// <summary>
			/// Returns the style stored for the usage, or null if BuildStyles has not run or never
			/// set that slot.
			/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetCoreStyle(CoreStyles usage)
			{
				return _coreStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetCoreStyle(CoreStyles usage, HtmlStyle style)
			{
				// Replaces the slot for the usage; BuildStyles calls these setters once per entry.
				_coreStyles[(int)usage] = style;
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetComboBoxStyle(ComboBoxStyles usage)
			{
				return _comboBoxStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetComboBoxStyle(ComboBoxStyles usage, HtmlStyle style)
			{
				_comboBoxStyles[(int)usage] = style;
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetGroupStyle(GroupStyles usage)
			{
				return _groupStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetGroupStyle(GroupStyles usage, HtmlStyle style)
			{
				_groupStyles[(int)usage] = style;
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetMenuStyle(MenuStyles usage)
			{
				return _menuStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetMenuStyle(MenuStyles usage, HtmlStyle style)
			{
				_menuStyles[(int)usage] = style;
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetNavigatorStyle(NavigatorStyles usage)
			{
				return _navigatorStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetNavigatorStyle(NavigatorStyles usage, HtmlStyle style)
			{
				_navigatorStyles[(int)usage] = style;
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetScrollBarStyle(ScrollBarStyles usage)
			{
				return _scrollBarStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetScrollBarStyle(ScrollBarStyles usage, HtmlStyle style)
			{
				_scrollBarStyles[(int)usage] = style;
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetCalendarStyle(CalendarStyles usage)
			{
				return _calendarStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetCalendarStyle(CalendarStyles usage, HtmlStyle style)
			{
				_calendarStyles[(int)usage] = style;
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal HtmlStyle GetTrackBarStyle(TrackBarStyles usage)
			{
				return _trackBarStyles[(int)usage];
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal void SetTrackBarStyle(TrackBarStyles usage, HtmlStyle style)
			{
				_trackBarStyles[(int)usage] = style;
			}

			/// <summary>
			/// Reads the owner's font zoom each time instead of caching it.
			/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			internal float FontZoom()
			{
				return _owner.FontZoomFactor;
			}

			/// <summary>
			/// Forwards to the owner, so lengths follow the owner's current scale when BuildStyles
			/// runs.
			/// </summary>
			internal int ScaleLength(int i)
			{
				return _owner.ScaleLength(i);
			}

			internal Size ScaleSize(int width, int height)
			{
				return _owner.ScaleSize(width, height);
			}

			internal Size ScaleSize(Size size)
			{
				return _owner.ScaleSize(size);
			}

			/// <summary>
			/// All margin helpers forward to the owner's ScaleMargin; CreateMargin(4) gives four
			/// scaled units on every side, CreateOffsetMargin(8, 0) eight horizontally and none
			/// vertically.
			/// </summary>
			internal BorderWidths CreateMargin(int all)
			{
				return _owner.ScaleMargin(all);
			}

			internal BorderWidths CreateOffsetMargin(int horz, int vert)
			{
				return _owner.ScaleMargin(horz, vert);
			}

			internal BorderWidths CreateMarginRect(int l, int t, int r, int b)
			{
				return _owner.ScaleMargin(l, t, r, b);
			}

			/// <summary>
			/// Splits a Padding into its four sides so the owner can scale them like any other
			/// margin.
			/// </summary>
			internal BorderWidths CreatePaddingMargin(Padding p)
			{
				return _owner.ScaleMargin(p.Left, p.Top, p.Right, p.Bottom);
			}

			/// <summary>
			/// Rebuilds every style table from the theme, replacing all earlier entries; padding
			/// and spacing are scaled through the owner when this runs, so it has to run again
			/// after the owner's scale changes.
			/// </summary>
			internal void BuildStyles()
			{
				InputPanelTheme theme = _parent;
				HtmlStyle stBase;
				HtmlStyle stHot;
				HtmlStyle stPress;
				HtmlStyle stPressHot;
				HtmlStyle stDisabled;

				// These three brushes are read once and shared by many styles below, so styles of
				// one theme refer to the same brush objects.
				Brush innerBrush = theme.GetBrush(InputThemeBrush.DefaultInner);
				Brush outerBrush = theme.GetBrush(InputThemeBrush.DefaultOuter);
				Brush disBrush = theme.GetBrush(InputThemeBrush.Disabled);

				// Rebuilds the separator only when the scale differs from the one it was last
				// built for. Example: first call at 1.5 finds 0, builds a scaled copy and records
				// 1.5; a second call at 1.5 reuses it; a later call at 1.0 disposes it and records
				// 1.0.
				float dpi = _owner.DesignScaleFactor;
				if (dpi != _scaleFactor)
				{
					this.ResetInputStyle();
					// A scale within 0.00001 of 1 is treated as unscaled, so no copy is made and
					// the menu separator falls back to the theme's image.
					if (Math.Abs(dpi - 1.0f) > 0.00001)
					{
						// Only the width goes through ScaleLength; the height stays as in the
						// theme's image.
						Size cSize = theme._mnuSeparator.Size;
						cSize.Width = this.ScaleLength(cSize.Width);
						// The Bitmap(Image, Size) constructor draws the source stretched to the
						// new size, so the copy belongs to this set and is disposed in
						// ResetInputStyle.
						_imgSeparator = new Bitmap(theme._mnuSeparator, cSize);
						_scaleFactor = dpi;
					}
				}

				// core

				HtmlStyle stDefault = new HtmlStyle();
				// Common parent for text-bearing styles: hotkey prefix shown, mnemonics off; many
				// styles below derive from it instead of starting from a new HtmlStyle.
				stDefault.HotkeyPrefix = HotkeyPrefix.Show;
				stDefault.UseMnemonic = false;

				// A bare style with no settings still fills the slot, so GetCoreStyle returns an
				// object rather than null for this usage.
				stBase = new HtmlStyle();
				this.SetCoreStyle(CoreStyles.ButtonImageCell, stBase);

				// Button inner area: centered content with 4 scaled units of padding and spacing,
				// and toggle images for normal, hot, pressed and disabled.
				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMargin(4);
				stBase.Spacing = this.ScaleSize(4, 4);
				this.SetCoreStyle(CoreStyles.ButtonInner, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				// Each state style is derived from the base and gets its own back image; the base
				// then points at them through HotStyle, PressedStyle and DisabledStyle.
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._checkImage;
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.DisabledStyle.BackImage = theme._checkImageDisabled;
				stHot.BackImage = theme._checkImageHot;
				stPress.BackImage = theme._checkImagePress;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// One scaled unit of bottom padding under button text.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMarginRect(0, 0, 0, 1);
				this.SetCoreStyle(CoreStyles.ButtonTextCell, stBase);

				// Check and radio container that stretches to its cell with 2 units of padding.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMargin(2);
				this.SetCoreStyle(CoreStyles.CheckRadio, stBase);

				stBase = new HtmlStyle();
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.ImageAlignment = BackgroundAlignment.Center;
				this.SetCoreStyle(CoreStyles.CheckRadioImage, stBase);

				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(4, 0, 0, 0);
				this.SetCoreStyle(CoreStyles.CheckRadioLeft, stBase);

				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Far;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(0, 0, 4, 0);
				this.SetCoreStyle(CoreStyles.CheckRadioRight, stBase);

				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Near;
				stBase.Padding = this.CreateMarginRect(0, 2, 0, 0);
				this.SetCoreStyle(CoreStyles.CheckRadioTop, stBase);

				// Date picker arrow: the HotPressed image serves both hot and pressed, and
				// disabled gets its own image.
				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetCoreStyle(CoreStyles.DropDownDateArrow, stBase);
				stHot = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._ddDisabled;
				stBase.BackImage = theme._ddNormal;
				stHot.BackImage = theme._ddPressed;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stHot;

				// Date element with hot, pressed and disabled styles that are derived but given no
				// changes here.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Spacing = this.ScaleSize(0, 0);
				this.SetCoreStyle(CoreStyles.DropDownDateElement, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				stBase = new HtmlStyle();
				this.SetCoreStyle(CoreStyles.ImageElement, stBase);

				stBase = new HtmlStyle();
				stBase.FlipHorizontal = true;
				this.SetCoreStyle(CoreStyles.ImageElementFlip, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetCoreStyle(CoreStyles.ImageCell, stBase);

				// Inner text is colored with the inner brush and switches to the disabled brush
				// when disabled.
				stBase = stDefault.CreateDerivedStyle();
				stBase.ForeColor = innerBrush;
				this.SetCoreStyle(CoreStyles.InnerText, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = stDefault.CreateDerivedStyle();
				stBase.Spacing = this.ScaleSize(4, 2);
				this.SetCoreStyle(CoreStyles.InnerPanel, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMargin(2);
				this.SetCoreStyle(CoreStyles.InputImage, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetCoreStyle(CoreStyles.InputLabel, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// Panel background: stretch in both directions, padding from
				// InputConstants.PanelPadding, and the style's InputPanel brush.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMargin(InputConstants.PanelPadding);
				stBase.BackColor = theme.GetBrush(InputThemeBrush.InputPanel);
				this.SetCoreStyle(CoreStyles.InputPanel, stBase);

				// Separator lines are drawn in the InputSeparator brush; no size is set here.
				stBase = new HtmlStyle();
				stBase.BackColor = theme.GetBrush(InputThemeBrush.InputSeparator);
				this.SetCoreStyle(CoreStyles.InputSeparator, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetCoreStyle(CoreStyles.OuterElement, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Near;
				this.SetCoreStyle(CoreStyles.TopAlignedElement, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetCoreStyle(CoreStyles.CenterAlignedElement, stBase);

				// Outer text uses the outer brush, which is the same object as the inner one in
				// most styles.
				stBase = stDefault.CreateDerivedStyle();
				stBase.ForeColor = outerBrush;
				this.SetCoreStyle(CoreStyles.OuterText, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMargin(2);
				this.SetCoreStyle(CoreStyles.ProgressBar, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// Progress frame image with 2 units of padding; the fill style below stretches its
				// image and swaps to the disabled fill when disabled.
				stBase = new HtmlStyle();
				stBase.BackImage = theme._progFk;
				stBase.Padding = this.CreateMargin(2);
				this.SetCoreStyle(CoreStyles.ProgressBarElement, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// The fill image is stretched to the progress area, with its own image and the
				// disabled brush in the disabled state.
				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Stretch;
				this.SetCoreStyle(CoreStyles.ProgressBarProgress, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._progBdM;
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.BackImage = theme._progFl;

				// Spin arrows: normal, hot and disabled images from UpDownImageArrow; no pressed
				// style is assigned.
				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetCoreStyle(CoreStyles.SpinUpArrow, stBase);
				stHot = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._scrollUp;
				stBase.BackImage = theme._scrollUpN;
				stBase.DisabledStyle.BackImage = theme._scrollUpD;
				stBase.HotStyle = stHot;

				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetCoreStyle(CoreStyles.SpinDownArrow, stBase);
				stHot = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._scrollDown;
				stBase.BackImage = theme._scrollDownN;
				stBase.DisabledStyle.BackImage = theme._scrollDownD;
				stBase.HotStyle = stHot;

				// Spin buttons get derived hot, pressed and disabled styles without images of
				// their own.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetCoreStyle(CoreStyles.SpinUpButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetCoreStyle(CoreStyles.SpinDownButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Text box: padding 4, 4, 3, 5 scaled; the flat text image stretched over the
				// TextArea brush, with the active image and hot brush on hover and the disabled
				// image and brush when disabled.
				stBase = stDefault.CreateDerivedStyle();
				stBase.Padding = this.CreateMarginRect(4, 4, 3, 5);
				stBase.BackImageAlignment = BackgroundAlignment.Stretch;
				stBase.BackImage = theme._textFlatN;
				stBase.ForeColor = innerBrush;
				stBase.BackColor = theme.GetBrush(InputThemeBrush.TextArea);
				this.SetCoreStyle(CoreStyles.TextBoxElement, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._textFlatE;
				stHot.BackColor = theme.GetBrush(InputThemeBrush.TextAreaHot);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.DisabledStyle.BackImage = theme._textFlatD;
				stBase.DisabledStyle.BackColor = theme.GetBrush(InputThemeBrush.TextAreaDisabled);
				stBase.HotStyle = stHot;

				// Text element inside an up-down box: inner text color and text area brushes,
				// without back images.
				stBase = stDefault.CreateDerivedStyle();
				stBase.ForeColor = innerBrush;
				stBase.Padding = this.CreateMarginRect(2, 2, 1, 2);
				stBase.BackColor = theme.GetBrush(InputThemeBrush.TextArea);
				this.SetCoreStyle(CoreStyles.UpDownTextBoxElement, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackColor = theme.GetBrush(InputThemeBrush.TextAreaHot);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.DisabledStyle.BackColor = theme.GetBrush(InputThemeBrush.TextAreaDisabled);
				stBase.HotStyle = stHot;

				// Derived from the up-down text element, with one more unit of bottom padding.
				stBase = stBase.CreateDerivedStyle();
				this.SetCoreStyle(CoreStyles.UpDownTextBoxElementNoUpDown, stBase);
				stBase.Padding = this.CreateMarginRect(2, 2, 1, 3);
				// Copying the base brush into the hot and disabled styles keeps the background the
				// same for hover and disable in this variant.
				stBase.HotStyle.BackColor = stBase.BackColor;
				stBase.DisabledStyle.BackColor = stBase.BackColor;

				// Up-down box frame: stretched, padded by 2, with the same flat text images and
				// brushes as the text box element.
				stBase = stDefault.CreateDerivedStyle();
				stBase.Padding = this.CreateMargin(2);
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.BackImageAlignment = BackgroundAlignment.Stretch;
				stBase.BackImage = theme._textFlatN;
				stBase.BackColor = theme.GetBrush(InputThemeBrush.TextArea);
				this.SetCoreStyle(CoreStyles.UpDownTextBox, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._textFlatE;
				stHot.BackColor = theme.GetBrush(InputThemeBrush.TextAreaHot);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.DisabledStyle.BackImage = theme._textFlatD;
				stBase.DisabledStyle.BackColor = theme.GetBrush(InputThemeBrush.TextAreaDisabled);
				stBase.HotStyle = stHot;

				// Combo text area: padding 4, 4, 2, 5 scaled and the text area brushes for normal,
				// hot and disabled, without back images.
				stBase = stDefault.CreateDerivedStyle();
				stBase.Padding = this.CreateMarginRect(4, 4, 2, 5);
				stBase.BackImageAlignment = BackgroundAlignment.Stretch;
				stBase.ForeColor = innerBrush;
				stBase.BackColor = theme.GetBrush(InputThemeBrush.TextArea);
				this.SetComboBoxStyle(ComboBoxStyles.TextArea, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackColor = theme.GetBrush(InputThemeBrush.TextAreaHot);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.DisabledStyle.BackColor = theme.GetBrush(InputThemeBrush.TextAreaDisabled);
				stBase.HotStyle = stHot;

				stBase = stDefault.CreateDerivedStyle();
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMarginRect(4, 0, 1, 0);
				this.SetComboBoxStyle(ComboBoxStyles.TextCell, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = new HtmlStyle();
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMarginRect(1, 4, 0, 4);
				stBase.Spacing = this.ScaleSize(0, 0);
				this.SetComboBoxStyle(ComboBoxStyles.DockPanel, stBase);

				// Combo arrow: normal and disabled arrow images, and the combo hot-pressed arrow
				// for both hot and pressed.
				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetComboBoxStyle(ComboBoxStyles.DropDownArrow, stBase);
				stHot = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._dropDownDisabled;
				stBase.BackImage = theme._dropDown;
				stHot.BackImage = theme._comboArrow;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stHot;

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetComboBoxStyle(ComboBoxStyles.DropDownCell, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Spacing = this.ScaleSize(0, 0);
				this.SetComboBoxStyle(ComboBoxStyles.DropDownEditable, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// A non-editable drop-down looks like a toggle button, using the four toggle
				// images for base, hot, pressed and disabled.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Spacing = this.ScaleSize(0, 0);
				this.SetComboBoxStyle(ComboBoxStyles.DropDownNotEditable, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._checkImageHot;
				stPress = stBase.CreateDerivedStyle();
				stPress.BackImage = theme._checkImagePress;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._checkImageDisabled;
				stBase.BackImage = theme._checkImage;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Combo option: hot and pressed both show the combo option image; the foreground
				// is set twice, and the final value is the ComboBoxOption brush.
				stBase = stDefault.CreateDerivedStyle();
				stBase.ForeColor = innerBrush;
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMarginRect(0, 0, 2, 0);
				this.SetComboBoxStyle(ComboBoxStyles.OptionElement, stBase);
				stHot = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stHot.BackImage = theme._comboOption;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stHot;
				// This assignment comes after the disabled style is derived, which holds its own
				// disabled brush.
				stBase.ForeColor = theme.GetBrush(InputThemeBrush.ComboBoxOption);

				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Near;
				stBase.Padding = this.CreateMarginRect(5, 3, 4, 4);
				this.SetComboBoxStyle(ComboBoxStyles.OptionTextCell, stBase);

				// Option text turns off mnemonics and hotkey prefixes, so an ampersand in an
				// item's text is not treated as a hotkey prefix.
				stBase = new HtmlStyle();
				stBase.UseMnemonic = false;
				stBase.HotkeyPrefix = HotkeyPrefix.None;
				this.SetComboBoxStyle(ComboBoxStyles.OptionText, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetComboBoxStyle(ComboBoxStyles.OptionOuter, stBase);

				// Grip handle and the bottom and top grip panels; the panels show the north-south
				// sizing cursor and differ in top padding, 4 versus 2.
				stBase = new HtmlStyle();
				stBase.BackImage = theme._comboGrip;
				this.SetComboBoxStyle(ComboBoxStyles.GripHandle, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Near;
				stBase.Padding = this.CreateMarginRect(0, 4, 0, 0);
				stBase.BackImage = theme._gripPanelBottom;
				stBase.Cursor = Cursors.SizeNS;
				this.SetComboBoxStyle(ComboBoxStyles.GripPanel, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Near;
				stBase.Padding = this.CreateMarginRect(0, 2, 0, 0);
				stBase.BackImage = theme._gripPanelTop;
				stBase.Cursor = Cursors.SizeNS;
				this.SetComboBoxStyle(ComboBoxStyles.GripTopPanel, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				this.SetComboBoxStyle(ComboBoxStyles.Pane, stBase);

				// Collapse element and cell styles only gain a disabled foreground.
				stBase = new HtmlStyle();
				stBase.ImageAlignment = BackgroundAlignment.Center;
				this.SetGroupStyle(GroupStyles.CollapseElement, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = new HtmlStyle();
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetGroupStyle(GroupStyles.CollapseCell, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// Group header: the header image is stretched over the GroupHeader brush, with
				// padding 5, 0, 5, 1 scaled and text near and centered.
				stBase = new HtmlStyle();
				stBase.BackImage = theme._groupHeader;
				stBase.BackImageAlignment = BackgroundAlignment.Stretch;
				stBase.Padding = this.CreateMarginRect(5, 0, 5, 1);
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.BackColor = theme.GetBrush(InputThemeBrush.GroupHeader);
				this.SetGroupStyle(GroupStyles.GroupHeader, stBase);

				stBase = new HtmlStyle();
				stBase.Padding = this.CreateOffsetMargin(0, 2);
				this.SetGroupStyle(GroupStyles.ImageCell, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMarginRect(5, 2, 0, 2);
				this.SetGroupStyle(GroupStyles.ImageCellCollapsible, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// Menu group header mirrors the group header with 4 units of side padding and the
				// menu header image and brush.
				stBase = new HtmlStyle();
				stBase.BackImage = theme._menuGroupHeader;
				stBase.BackImageAlignment = BackgroundAlignment.Stretch;
				stBase.Padding = this.CreateMarginRect(4, 0, 4, 1);
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.BackColor = theme.GetBrush(InputThemeBrush.MenuGroupHeader);
				this.SetGroupStyle(GroupStyles.MenuGroupHeader, stBase);

				stBase = stDefault.CreateDerivedStyle();
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.Padding = this.CreateMarginRect(5, 2, 5, 3);
				this.SetGroupStyle(GroupStyles.TextCell, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// Menu image cell: vertically centered with 3 units of left and 1 unit of right
				// padding.
				stBase = new HtmlStyle();
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(3, 0, 1, 0);
				this.SetMenuStyle(MenuStyles.ImageCell, stBase);

				// Menu text uses the inner brush without hotkey prefixes or mnemonics.
				stBase = new HtmlStyle();
				stBase.ForeColor = innerBrush;
				stBase.HotkeyPrefix = HotkeyPrefix.None;
				stBase.UseMnemonic = false;
				this.SetMenuStyle(MenuStyles.TextElement, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = stDefault.CreateDerivedStyle();
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(3, 0, 1, 1);
				this.SetMenuStyle(MenuStyles.TextCell, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// Menu drop-down arrow: same normal and disabled images as the combo arrow, with
				// the hot-pressed drop-down arrow for hot and pressed.
				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetMenuStyle(MenuStyles.DropDownArrow, stBase);
				stHot = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._dropDownDisabled;
				stBase.BackImage = theme._dropDown;
				stHot.BackImage = theme._dropDownPressed;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stHot;

				// Drop-down menu element styled as a toggle button through the four toggle images.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetMenuStyle(MenuStyles.DropDownElement, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._checkImageHot;
				stPress = stBase.CreateDerivedStyle();
				stPress.BackImage = theme._checkImagePress;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._checkImageDisabled;
				stBase.BackImage = theme._checkImage;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				stBase = new HtmlStyle();
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMarginRect(1, 4, 0, 4);
				stBase.Spacing = this.ScaleSize(0, 0);
				this.SetMenuStyle(MenuStyles.DockPanel, stBase);

				// Menu item inner area: the hot toggle image on hover and the disabled foreground
				// when disabled.
				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetMenuStyle(MenuStyles.ItemInner, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._checkImageHot;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.HotStyle = stHot;

				// Item image cell: non-repeating images anchored near, padding 4, 4, 3, 4, with
				// the normal image cell background.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMarginRect(4, 4, 3, 4);
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Near;
				this.SetMenuStyle(MenuStyles.ItemImageCell, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._imageCell;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Toggle cell with an image: PressedHotStyle covers a checked item under the
				// mouse, separate from plain pressed and hot.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMarginRect(4, 4, 3, 4);
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Near;
				this.SetMenuStyle(MenuStyles.ToggleButtonImageCell, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stPressHot = stBase.CreateDerivedStyle();
				stPress.BackImage = theme._mnuCtrlCheckPush;
				stPressHot.BackImage = theme._mnuCtrlCheckPushH;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._imageCell;
				stBase.DisabledStyle.BackImage = theme._mnuCtrlCheckPushDis;
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;
				stBase.PressedHotStyle = stPressHot;

				// Same layout as the toggle cell above, using the pressed images made for items
				// without their own image.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMarginRect(4, 4, 3, 4);
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Near;
				this.SetMenuStyle(MenuStyles.ToggleButtonNoImageCell, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stPressHot = stBase.CreateDerivedStyle();
				stPress.BackImage = theme._mnuCtrlCheckPushNW;
				stPressHot.BackImage = theme._mnuCtrlCheckPushHNW;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._imageCell;
				stBase.DisabledStyle.BackImage = theme._mnuCtrlCheckPushDisNW;
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;
				stBase.PressedHotStyle = stPressHot;

				// Right-to-left variant of the no-image toggle cell, with the Rtl pressed images.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMarginRect(4, 4, 3, 4);
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Near;
				this.SetMenuStyle(MenuStyles.ToggleButtonRtlNoImageCell, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stPressHot = stBase.CreateDerivedStyle();
				stPress.BackImage = theme._mnuCtrlCheckPushRNW;
				stPressHot.BackImage = theme._mnuCtrlCheckPushRHNW;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._imageCell;
				stBase.DisabledStyle.BackImage = theme._mnuCtrlCheckPushRDisNW;
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;
				stBase.PressedHotStyle = stPressHot;

				// Item image: non-repeating, with the disabled foreground when disabled.
				stBase = new HtmlStyle();
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				this.SetMenuStyle(MenuStyles.ItemImage, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				// Item text: 8 units of horizontal padding, hotkey prefix shown, mnemonics off.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateOffsetMargin(8, 0);
				stBase.HotkeyPrefix = HotkeyPrefix.Show;
				stBase.UseMnemonic = false;
				this.SetMenuStyle(MenuStyles.ItemTextCell, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(4, 0, 8, 0);
				this.SetMenuStyle(MenuStyles.ItemArrowCell, stBase);

				// Submenu arrow: normal image, switched to the disabled arrow when disabled.
				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetMenuStyle(MenuStyles.ArrowElement, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._mnuCtrlArrowD;
				stBase.BackImage = theme._mnuCtrlArrowN;

				// Uses the scaled copy made at the top of this method if one exists, otherwise the
				// theme's separator.
				stBase = new HtmlStyle();
				stBase.BackImage = _imgSeparator ?? theme._mnuSeparator;
				this.SetMenuStyle(MenuStyles.ItemSeparator, stBase);

				stBase = new HtmlStyle();
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Spacing = this.ScaleSize(0, 0);
				this.SetMenuStyle(MenuStyles.SplitDockPanel, stBase);

				// Split button part: padding 1, 4, 2, 4 scaled, with the split button hot image
				// and the pressed split image.
				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMarginRect(1, 4, 2, 4);
				this.SetMenuStyle(MenuStyles.SplitButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stHot.BackImage = theme._splitBtnHot;
				stPress.BackImage = theme._mnuSplitPress;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Split drop-down part: padding 3, 4, 5, 4 scaled, with the hot and pressed
				// drop-down halves.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(3, 4, 5, 4);
				this.SetMenuStyle(MenuStyles.SplitDropDown, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stHot.BackImage = theme._splitDropHot;
				stPress.BackImage = theme._mnuSplitDropPress;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Outer frame of a menu split button: normal, LightHot and disabled container
				// images.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetMenuStyle(MenuStyles.SplitOuter, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._mnuSplitOut;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._mnuSplitOutD;
				stBase.BackImage = theme._mnuSplitOutN;
				stBase.HotStyle = stHot;

				// Split parts inside a menu item only get hot images; no pressed style is set.
				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetMenuStyle(MenuStyles.ItemSplitButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._splitBtnHot;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.HotStyle = stHot;

				stBase = stDefault.CreateDerivedStyle();
				stBase.HorizontalAlignment = ArrangeMode.Near;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(6, 0, 8, 0);
				this.SetMenuStyle(MenuStyles.ItemSplitDropDown, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._splitDropHot;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.HotStyle = stHot;

				// Item split outer uses the HotMenu container image on hover and no image
				// otherwise.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetMenuStyle(MenuStyles.ItemSplitOuter, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle.BackImage = theme._mnuSplitOutM;

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				this.SetMenuStyle(MenuStyles.Pane, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Near;
				this.SetMenuStyle(MenuStyles.ScrollableStackV, stBase);

				// Stack scroll button: pressed reuses the hot image, read back from the hot style
				// after it is set.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetMenuStyle(MenuStyles.StackScrollButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._stackNorm;
				stHot.BackImage = theme._stackHot;
				stPress.BackImage = stHot.BackImage;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// The near and far arrow images are centered on the stack scroll buttons; the next
				// arrow adds one unit of top margin.
				stBase = new HtmlStyle();
				stBase.BackImage = theme._stackArrowUp;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetMenuStyle(MenuStyles.StackScrollArrowVPrev, stBase);

				stBase = new HtmlStyle();
				stBase.Margin = this.CreateMarginRect(0, 1, 0, 0);
				stBase.BackImage = theme._stackArrowDown;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetMenuStyle(MenuStyles.StackScrollArrowVNext, stBase);

				// Menu grip panels reuse the combo grip images with smaller top padding, 2 and 1.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Near;
				stBase.Padding = this.CreateMarginRect(0, 2, 0, 0);
				stBase.BackImage = theme._gripPanelBottom;
				stBase.Cursor = Cursors.SizeNS;
				this.SetMenuStyle(MenuStyles.MenuGripPanel, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Near;
				stBase.Padding = this.CreateMarginRect(0, 1, 0, 0);
				stBase.BackImage = theme._gripPanelTop;
				stBase.Cursor = Cursors.SizeNS;
				this.SetMenuStyle(MenuStyles.MenuGripTopPanel, stBase);

				stBase = new HtmlStyle();
				stBase.BackImage = theme._comboGrip;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetMenuStyle(MenuStyles.MenuGripHandle, stBase);

				// Navigator button: centered with 4 units of padding, using the single toolbar
				// button images for all four states.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMargin(4);
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetNavigatorStyle(NavigatorStyles.Button, stBase);
				stHot = stBase.CreateDerivedStyle();
				stHot.BackImage = theme._navBtHot;
				stPress = stBase.CreateDerivedStyle();
				stPress.BackImage = theme._navBtPress;
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.ForeColor = disBrush;
				stBase.DisabledStyle.BackImage = theme._navBtDis;
				stBase.BackImage = theme._navBt;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// The center, left and right buttons are each derived from the previous style and
				// then get the Middle, First and Last images for their base, disabled, hot and
				// pressed states.
				stBase = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._navBtMiddle;
				stBase.DisabledStyle.BackImage = theme._navBtMiddleDis;
				stBase.HotStyle.BackImage = theme._navBtMiddleHot;
				stBase.PressedStyle.BackImage = theme._navBtMiddlePress;
				this.SetNavigatorStyle(NavigatorStyles.ButtonCenter, stBase);

				// Left button uses the First images.
				stBase = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._navBtFirst;
				stBase.DisabledStyle.BackImage = theme._navBtFirstDis;
				stBase.HotStyle.BackImage = theme._navBtFirstHot;
				stBase.PressedStyle.BackImage = theme._navBtFirstPress;
				this.SetNavigatorStyle(NavigatorStyles.ButtonLeft, stBase);

				// Right button uses the Last images.
				stBase = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._navBtLast;
				stBase.DisabledStyle.BackImage = theme._navBtLastDis;
				stBase.HotStyle.BackImage = theme._navBtLastHot;
				stBase.PressedStyle.BackImage = theme._navBtLastPress;
				this.SetNavigatorStyle(NavigatorStyles.ButtonRight, stBase);

				// Navigator strip stretches horizontally and aligns near; its center panel
				// stretches horizontally and centers vertically.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Near;
				this.SetNavigatorStyle(NavigatorStyles.Navigator, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetNavigatorStyle(NavigatorStyles.CenterPanel, stBase);

				// Left arrow: normal and disabled images centered without repeating.
				stBase = new HtmlStyle();
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetScrollBarStyle(ScrollBarStyles.ArrowLeft, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._srlleft;
				stBase.BackImage = theme._srlleftN;

				// Right arrow shifts its image and content one unit right through matching back
				// image padding and padding.
				stBase = new HtmlStyle();
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				stBase.BackImagePadding = this.CreateMarginRect(1, 0, 0, 0);
				stBase.Padding = this.CreateMarginRect(1, 0, 0, 0);
				this.SetScrollBarStyle(ScrollBarStyles.ArrowRight, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._srlRight;
				stBase.BackImage = theme._srlRightN;

				stBase = new HtmlStyle();
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				// Up arrow uses the V arrow images; the down arrow below gets the same one-unit
				// shift downward.
				this.SetScrollBarStyle(ScrollBarStyles.ArrowUp, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._srlleftV;
				stBase.BackImage = theme._srlleftVN;

				stBase = new HtmlStyle();
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				stBase.BackImagePadding = this.CreateMarginRect(0, 1, 0, 0);
				stBase.Padding = this.CreateMarginRect(0, 1, 0, 0);
				this.SetScrollBarStyle(ScrollBarStyles.ArrowDown, stBase);
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.DisabledStyle.BackImage = theme._srlRightV;
				stBase.BackImage = theme._srlRightVN;

				// Horizontal scroll button: the normal image is from the ScrollBar*Image group,
				// and hot, pressed and disabled are the scroll bar button images.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				this.SetScrollBarStyle(ScrollBarStyles.HScrollButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				// Here the disabled style is built in its own variable before being assigned,
				// unlike most styles above.
				stDisabled = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._spinUp;
				stHot.BackImage = theme._srlHot;
				stPress.BackImage = theme._srlPress;
				stDisabled.BackImage = theme._srlDis;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;
				stBase.DisabledStyle = stDisabled;

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Center;
				// Vertical scroll button uses the ScrollBarImage* group and the V state images.
				this.SetScrollBarStyle(ScrollBarStyles.VScrollButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stDisabled = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._spinDown;
				stHot.BackImage = theme._srlHotV;
				stPress.BackImage = theme._srlPressV;
				stDisabled.BackImage = theme._srlDisV;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;
				stBase.DisabledStyle = stDisabled;

				// Page areas only change on press, when the pressed track image replaces the
				// normal one.
				stBase = new HtmlStyle();
				this.SetScrollBarStyle(ScrollBarStyles.HScrollPage, stBase);
				stBase.PressedStyle = stBase.CreateDerivedStyle();
				stBase.PressedStyle.BackImage = theme._srlTrPress;
				stBase.BackImage = theme._srlTrImage;

				stBase = new HtmlStyle();
				this.SetScrollBarStyle(ScrollBarStyles.VScrollPage, stBase);
				stBase.PressedStyle = stBase.CreateDerivedStyle();
				stBase.PressedStyle.BackImage = theme._srlTrPressV;
				stBase.BackImage = theme._srlTrImageV;

				// Horizontal thumb: non-repeating back image, with hot, pressed and disabled
				// images.
				stBase = new HtmlStyle();
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				this.SetScrollBarStyle(ScrollBarStyles.HScrollThumb, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._spinUpThumb;
				stHot.BackImage = theme._srlThHot;
				stPress.BackImage = theme._srlThPress;
				stBase.DisabledStyle.BackImage = theme._srlThDis;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Vertical thumb sets RotateImage to false and uses the V images.
				stBase = new HtmlStyle();
				stBase.BackImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.RotateImage = false;
				this.SetScrollBarStyle(ScrollBarStyles.VScrollThumb, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._spinDownThumb;
				stHot.BackImage = theme._srlThHotV;
				stPress.BackImage = theme._srlThPressV;
				stBase.DisabledStyle.BackImage = theme._srlThDisV;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Shared parent for day number styles: right-aligned, centered vertically, padding
				// 0, 2, 4, 2 scaled, mnemonics off.
				HtmlStyle stDay = new HtmlStyle();
				stDay.Padding = this.CreateMarginRect(0, 2, 4, 2);
				stDay.HorizontalAlignment = ArrangeMode.Far;
				stDay.VerticalAlignment = ArrangeMode.Center;
				stDay.UseMnemonic = false;
				// Shared parent for day cells, which stretch to fill their grid slot.
				HtmlStyle stDayCell = new HtmlStyle();
				stDayCell.HorizontalAlignment = ArrangeMode.Stretch;
				stDayCell.VerticalAlignment = ArrangeMode.Stretch;

				// Ordinary day: hot text uses the static image element brush, the same in every
				// theme.
				stBase = stDay.CreateDerivedStyle();
				this.SetCalendarStyle(CalendarStyles.Day, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle.ForeColor = InputPanelTheme._imageElementBrush;

				// Trailing days from other months use the disabled brush, and the static pressed
				// brush on hover.
				stBase = stDay.CreateDerivedStyle();
				this.SetCalendarStyle(CalendarStyles.DayTrail, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle.ForeColor = InputPanelTheme._imageElementPressedBrush;
				stBase.ForeColor = disBrush;

				// Today gets the Today image behind it and the same hot color as an ordinary day.
				stBase = stDay.CreateDerivedStyle();
				stBase.BackImage = theme._calNow;
				this.SetCalendarStyle(CalendarStyles.DayToday, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle.ForeColor = InputPanelTheme._imageElementBrush;

				// Plain cell shows the hot image only on hover.
				stBase = stDayCell.CreateDerivedStyle();
				this.SetCalendarStyle(CalendarStyles.DayCell, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle.BackImage = theme._calHot;

				// Focused and selected cells draw their state image with inner text, and both use
				// the hot-selected image on hover.
				stBase = stDayCell.CreateDerivedStyle();
				this.SetCalendarStyle(CalendarStyles.DayCellFocused, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle.BackImage = theme._calHotSel;
				stBase.BackImage = theme._calFoc;
				stBase.ForeColor = innerBrush;

				stBase = stDayCell.CreateDerivedStyle();
				this.SetCalendarStyle(CalendarStyles.DayCellSelected, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.HotStyle.BackImage = theme._calHotSel;
				stBase.BackImage = theme._calSel;
				stBase.ForeColor = innerBrush;

				// Calendar header: only unstyled themes, System and Windows7, get the 3-unit
				// bottom margin; content is centered, bottom-aligned and spaced 6 units
				// horizontally.
				stBase = new HtmlStyle();
				if (!theme.IsStyled())
				{
					stBase.Margin = this.CreateMarginRect(0, 0, 0, 3);
				}
				stBase.Padding = this.CreateOffsetMargin(0, 3);
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Far;
				stBase.BackImage = theme._calHead;
				stBase.BackImageAlignment = BackgroundAlignment.Stretch;
				stBase.Spacing = this.ScaleSize(6, 0);
				this.SetCalendarStyle(CalendarStyles.Header, stBase);

				// Weekday header row gets a one-unit light gray line at the bottom.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateOffsetMargin(4, 1);
				stBase.HorizontalAlignment = ArrangeMode.Far;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.BorderWidth = this.CreateMarginRect(0, 0, 0, 1);
				stBase.BorderColor = Brushes.LightGray;
				this.SetCalendarStyle(CalendarStyles.DayHeader, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				this.SetCalendarStyle(CalendarStyles.MonthCaption, stBase);

				// Month buttons use the plain month images and the year buttons the box-content
				// variants, each with a hot image.
				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetCalendarStyle(CalendarStyles.PrevMonth, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._prevMonth;
				stBase.HotStyle.BackImage = theme._prevMonthHot;

				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetCalendarStyle(CalendarStyles.NextMonth, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._nextMonth;
				stBase.HotStyle.BackImage = theme._nextMonthHot;

				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetCalendarStyle(CalendarStyles.PrevYear, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._prevMonthBx;
				stBase.HotStyle.BackImage = theme._prevMonthBxHot;

				stBase = new HtmlStyle();
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetCalendarStyle(CalendarStyles.NextYear, stBase);
				stBase.HotStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._nextMonthBx;
				stBase.HotStyle.BackImage = theme._nextMonthBxHot;

				// Bottom cell gets a one-unit light gray line at the top and 3 units of top
				// padding.
				stBase = new HtmlStyle();
				stBase.BorderWidth = this.CreateMarginRect(0, 1, 0, 0);
				stBase.BorderColor = Brushes.LightGray;
				stBase.Padding = this.CreateMarginRect(0, 3, 0, 0);
				stBase.HorizontalAlignment = ArrangeMode.Center;
				this.SetCalendarStyle(CalendarStyles.BottomCell, stBase);

				stBase = new HtmlStyle();
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Spacing = this.ScaleSize(6, 0);
				this.SetCalendarStyle(CalendarStyles.TodayDemo, stBase);

				// Grid lines are black in styled themes and follow the system window text color,
				// copied at build time, otherwise.
				stBase = new HtmlStyle();
				stBase.Padding = this.CreateMargin(2);
				if (theme.IsStyled())
				{
					stBase.GridColor = Color.Black;
				}
				else
				{
					stBase.GridColor = Color.FromArgb(SystemColors.WindowText.ToArgb());
				}
				this.SetCalendarStyle(CalendarStyles.PaneGrid, stBase);

				// Minus and plus slider buttons: one-unit margin and four images each, with B as
				// hot and P as pressed.
				stBase = new HtmlStyle();
				stBase.Margin = this.CreateMargin(1);
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetTrackBarStyle(TrackBarStyles.MinusButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._trPrev;
				stBase.DisabledStyle.BackImage = theme._trPrevDis;
				stHot.BackImage = theme._trPrevB;
				stPress.BackImage = theme._trPrevP;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				stBase = new HtmlStyle();
				stBase.Margin = this.CreateMargin(1);
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetTrackBarStyle(TrackBarStyles.PlusButton, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.DisabledStyle = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._trNext;
				stBase.DisabledStyle.BackImage = theme._trNextDis;
				stHot.BackImage = theme._trNextB;
				stPress.BackImage = theme._trNextP;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				// Horizontal bar: padding 2, 3, 2, 2 scaled; the vertical bar below swaps the
				// first two to 3, 2.
				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.Padding = this.CreateMarginRect(2, 3, 2, 2);
				this.SetTrackBarStyle(TrackBarStyles.HorizontalBar, stBase);

				stBase = new HtmlStyle();
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				this.SetTrackBarStyle(TrackBarStyles.HorizontalDockPanel, stBase);

				// The horizontal track image stretches only across the width; the vertical one
				// only down the height.
				stBase = new HtmlStyle();
				stBase.BackImage = theme._trImage;
				stBase.BackImageAlignment = BackgroundAlignment.StretchHorizontal;
				stBase.VerticalAlignment = ArrangeMode.Center;
				stBase.HorizontalAlignment = ArrangeMode.Near;
				this.SetTrackBarStyle(TrackBarStyles.HorizontalSlider, stBase);

				// Horizontal thumb uses the plain BottomRight thumb images for normal, hot and
				// pressed.
				stBase = new HtmlStyle();
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetTrackBarStyle(TrackBarStyles.HorizontalThumb, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._trThBr;
				stHot.BackImage = theme._trThBrH;
				stPress.BackImage = theme._trThBrP;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Stretch;
				stBase.Padding = this.CreateMarginRect(3, 2, 2, 2);
				this.SetTrackBarStyle(TrackBarStyles.VerticalBar, stBase);

				stBase = new HtmlStyle();
				stBase.HorizontalAlignment = ArrangeMode.Stretch;
				this.SetTrackBarStyle(TrackBarStyles.VerticalDockPanel, stBase);

				stBase = new HtmlStyle();
				stBase.BackImage = theme._trImageV;
				stBase.BackImageAlignment = BackgroundAlignment.StretchVertical;
				stBase.HorizontalAlignment = ArrangeMode.Center;
				stBase.VerticalAlignment = ArrangeMode.Near;
				this.SetTrackBarStyle(TrackBarStyles.VerticalSlider, stBase);

				// Vertical thumb uses the box-content thumb images for the same three states.
				stBase = new HtmlStyle();
				stBase.ImageRepeat = BackgroundRepeat.NoRepeat;
				stBase.BackImageAlignment = BackgroundAlignment.Center;
				this.SetTrackBarStyle(TrackBarStyles.VerticalThumb, stBase);
				stHot = stBase.CreateDerivedStyle();
				stPress = stBase.CreateDerivedStyle();
				stBase.BackImage = theme._trThBrThumb;
				stHot.BackImage = theme._trThBrThumbH;
				stPress.BackImage = theme._trThBrThumbP;
				stBase.HotStyle = stHot;
				stBase.PressedStyle = stPress;
			}
		}
	}
}
