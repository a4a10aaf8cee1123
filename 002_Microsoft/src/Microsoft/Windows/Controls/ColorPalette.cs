namespace Microsoft.Windows.Controls {
  using System;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Input;
  using System.Windows.Media;

  /// <summary>
  /// Represents a control that the user can use to pick a color, including predefined,
  /// custom, and recently used colors.
  /// </summary>
  public class ColorPalette : Control {
    #region Data
    private ToggleButton _colorPaletteToggleButton;
    private Popup _colorPaletteCanvasPopup;
    private ListBox _availableColors;
    private ListBox _standardColors;
    private ListBox _recentColors;
    private Grid _gridStandardColors;
    private MenuItem _eyeDropperMenuItem;
    private MenuItem _gradientMenuItem;
    private MenuItem _imageFillMenuItem;
    private MenuItem _fillMyImageMenuItem;
    private MenuItem _fillClipArtMenuItem;
    private MenuItem _fillEditMenuItem;
    private MenuItem _advancedButton;
    #endregion Data

    #region Public Properties

    #region AvailableColors

    /// <summary>
    /// Gets or sets an ObservableCollection of ColorItem classes which represent
    /// the available colors the user can choose from.
    /// </summary>
    public ObservableCollection<ColorItem> AvailableColors {
      get {
        return (ObservableCollection<ColorItem>)GetValue(AvailableColorsProperty);
      }
      set {
        SetValue(AvailableColorsProperty, value);
      }
    }

    /// <summary>
    /// Identifies the AvailableColors dependency property.
    /// </summary>
    public static readonly DependencyProperty AvailableColorsProperty =
      DependencyProperty.Register(
        "AvailableColors",
        typeof(ObservableCollection<ColorItem>),
        typeof(ColorPalette),
        new UIPropertyMetadata(CreateAvailableColors()));

    #endregion AvailableColors

    #region ButtonStyle

    /// <summary>
    /// Gets or sets the style to use for the button which
    /// opens and closes the color palette.
    /// </summary>
    public Style ButtonStyle {
      get {
        return (Style)GetValue(ButtonStyleProperty);
      }
      set {
        SetValue(ButtonStyleProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ButtonStyle dependency property.
    /// </summary>
    public static readonly DependencyProperty ButtonStyleProperty =
      DependencyProperty.Register("ButtonStyle",
        typeof(Style),
        typeof(ColorPalette));

    #endregion ButtonStyle

    #region DisplayColorAndName

    /// <summary>
    /// Gets or sets a value indicating whether to display
    /// the color and name of the selected color.
    /// </summary>
    public bool DisplayColorAndName {
      get {
        return (bool)GetValue(DisplayColorAndNameProperty);
      }
      set {
        SetValue(DisplayColorAndNameProperty, value);
      }
    }

    /// <summary>
    /// Identifies the DisplayColorAndName dependency property.
    /// </summary>
    public static readonly DependencyProperty DisplayColorAndNameProperty =
      DependencyProperty.Register(
        "DisplayColorAndName",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(false));

    #endregion DisplayColorAndName

    #region IsOpen

    /// <summary>
    /// Gets or sets a value indicating whether the ColorPalette
    /// is opened and available for the end user to select a color from.
    /// </summary>
    public bool IsOpen {
      get {
        return (bool)GetValue(IsOpenProperty);
      }
      set {
        SetValue(IsOpenProperty, value);
      }
    }

    /// <summary>
    /// Identifies the IsOpen dependency property.
    /// </summary>
    public static readonly DependencyProperty IsOpenProperty =
      DependencyProperty.Register("IsOpen",
      typeof(bool),
      typeof(ColorPalette),
      new UIPropertyMetadata(false));

    #endregion IsOpen

    #region RecentColors

    /// <summary>
    /// Gets or sets an ObservableCollection of ColorItem classes which represent
    /// the colors that the end user most recently selected.
    /// </summary>
    public ObservableCollection<ColorItem> RecentColors {
      get {
        return (ObservableCollection<ColorItem>)GetValue(RecentColorsProperty);
      }
      set {
        SetValue(RecentColorsProperty, value);
      }
    }

    /// <summary>
    /// Identifies the RecentColors dependency property.
    /// </summary>
    public static readonly DependencyProperty RecentColorsProperty =
      DependencyProperty.Register("RecentColors",
        typeof(ObservableCollection<ColorItem>),
        typeof(ColorPalette), new UIPropertyMetadata(null));

    #endregion RecentColors

    #region SelectedColor

    /// <summary>
    /// Gets or sets the selected Brush.
    /// </summary>
    public Brush SelectedColor {
      get {
        return (Brush)GetValue(SelectedColorProperty);
      }
      set {
        SetValue(SelectedColorProperty, value);
      }
    }

    /// <summary>
    /// Identifies the SelectColor dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedColorProperty =
      DependencyProperty.Register(
        "SelectedColor",
        typeof(Brush),
        typeof(ColorPalette),
        new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 173, 215, 230)),
          FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
          OnSelectedColorPropertyChanged));

    #endregion SelectedColor

    #region SelectedColorText

    /// <summary>
    /// Gets or sets the selected color in string format.
    /// </summary>
    public string SelectedColorText {
      get {
        return (string)GetValue(SelectedColorTextProperty);
      }
      protected set {
        SetValue(SelectedColorTextProperty, value);
      }
    }

    /// <summary>
    /// Identifies the SelectedColorText dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedColorTextProperty =
      DependencyProperty.Register(
        "SelectedColorText",
        typeof(string),
        typeof(ColorPalette),
        new UIPropertyMetadata("Black"));


    #endregion SelectedColorText

    #region ShowAdvancedButton

    /// <summary>
    /// Gets or sets a value indicating whether the Advanced color picker is visible to the end user.
    /// </summary>
    public bool ShowAdvancedButton {
      get {
        return (bool)GetValue(ShowAdvancedButtonProperty);
      }
      set {
        SetValue(ShowAdvancedButtonProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowAdvancedButton dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowAdvancedButtonProperty =
      DependencyProperty.Register(
        "ShowAdvancedButton",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(true));

    #endregion ShowAdvancedButton

    #region ShowGradientOption

    /// <summary>
    /// Gets or sets a value indicating whether the Gradient options are visible to the end user.
    /// </summary>
    public bool ShowGradientOption {
      get {
        return (bool)GetValue(ShowGradientOptionProperty);
      }
      set {
        SetValue(ShowGradientOptionProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowGradientOption dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowGradientOptionProperty =
      DependencyProperty.Register(
        "ShowGradientOption",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(true));

    #endregion ShowGradientOption

    #region ShowImageOption

    /// <summary>
    /// Gets or sets a value indicating whether the Image option is visible to the end user.
    /// </summary>
    public bool ShowImageOption {
      get {
        return (bool)GetValue(ShowImageOptionProperty);
      }
      set {
        SetValue(ShowImageOptionProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowImageOption dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowImageOptionProperty =
      DependencyProperty.Register(
        "ShowImageOption",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(true));

    #endregion ShowImageOption

    #region ShowAvailableColors

    /// <summary>
    /// Gets or sets a value indicating whether the AvailableColors color picker is visible to the end user.
    /// </summary>
    public bool ShowAvailableColors {
      get {
        return (bool)GetValue(ShowAvailableColorsProperty);
      }
      set {
        SetValue(ShowAvailableColorsProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowAvailableColors dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowAvailableColorsProperty =
      DependencyProperty.Register(
        "ShowAvailableColors",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(true));

    #endregion ShowAvailableColors

    #region ShowRecentColors

    /// <summary>
    /// Gets or sets a value indicating whether the RecentColors color picker is visible to the end user.
    /// </summary>
    public bool ShowRecentColors {
      get {
        return (bool)GetValue(ShowRecentColorsProperty);
      }
      set {
        SetValue(ShowRecentColorsProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowRecentColors dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowRecentColorsProperty =
      DependencyProperty.Register(
        "ShowRecentColors",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(false));

    #endregion ShowRecentColors

    #region ShowStandardColors

    /// <summary>
    /// Gets or sets a value indicating whether the StandardColors color picker is visible to the end user.
    /// </summary>
    public bool ShowStandardColors {
      get {
        return (bool)GetValue(ShowStandardColorsProperty);
      }
      set {
        SetValue(ShowStandardColorsProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowStandardColors dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowStandardColorsProperty =
      DependencyProperty.Register(
        "ShowStandardColors",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(true));

    #endregion ShowStandardColors

    #region StandardColors

    /// <summary>
    /// Gets or sets an ObservableCollection of ColorItem classes which represent
    /// a set of standard colors that are most likely to be used.
    /// </summary>
    public ObservableCollection<ColorItem> StandardColors {
      get {
        return (ObservableCollection<ColorItem>)GetValue(StandardColorsProperty);
      }
      set {
        SetValue(StandardColorsProperty, value);
      }
    }

    /// <summary>
    /// Identifies the StandardColors dependency property.
    /// </summary>
    public static readonly DependencyProperty StandardColorsProperty =
      DependencyProperty.Register("StandardColors",
        typeof(ObservableCollection<ColorItem>),
        typeof(ColorPalette));

    #endregion StandardColors

    #region ShowTransparency

    /// <summary>
    /// Gets or sets a value indicating whether the Transparency Option
    /// is visible to the end user.  Default is True.
    /// </summary>
    public bool ShowTransparency {
      get {
        return (bool)GetValue(ShowTransparencyProperty);
      }
      set {
        SetValue(ShowTransparencyProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowTransparency dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowTransparencyProperty =
      DependencyProperty.Register(
        "ShowTransparency",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(true, OnShowTransparencyPropertyChanged));

    /// <summary>
    /// This runs only when the value changes. The default is true and the default StandardColors
    /// already holds "Transparent", so the two agree from the start. A StandardColors collection
    /// assigned later is used as given; this flag is not applied to it again until it changes.
    /// </summary>
    private static void OnShowTransparencyPropertyChanged(DependencyObject d,
                                                          DependencyPropertyChangedEventArgs e) {
      var colorPalette = d as ColorPalette;

      if (colorPalette != null) {
        // Only update the StandardColors collection if we're changing values
        // since we don't need to do anything otherwise.
        if ((bool)e.OldValue != (bool)e.NewValue) {
          // The match is by Name alone: any item named "Transparent", whatever its color, counts
          // as the transparent option, and only the first such item is ever removed.
          var transparentColorItem = colorPalette.StandardColors
            .Where(c => c.Name == "Transparent")
            .FirstOrDefault();

          if ((bool)e.NewValue && transparentColorItem == null) {
            // We need to show the transparent option but there's no
            // transparent option present in the StandardColors collection.
            colorPalette.StandardColors.Insert(0, new ColorItem(Colors.Transparent, "Transparent"));
          }
          else if (!(bool)e.NewValue && transparentColorItem != null) {
            // We need to hide the transparent option and the
            // transaparent option is present in the Standard colors collection.
            colorPalette.StandardColors.Remove(transparentColorItem);
          }
        }
      }
    }

    #endregion ShowTransparency

    #region ShowEyeDropper

    /// <summary>
    /// Gets or sets a value indicating whether the EyeDropper Option
    /// is visible to the end user.  Default is True.
    /// </summary>
    public bool ShowEyeDropper {
      get {
        return (bool)GetValue(ShowEyeDropperProperty);
      }
      set {
        SetValue(ShowEyeDropperProperty, value);
      }
    }

    /// <summary>
    /// Identifies the ShowEyeDropper dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowEyeDropperProperty =
      DependencyProperty.Register(
        "ShowEyeDropper",
         typeof(bool),
         typeof(ColorPalette),
         new UIPropertyMetadata(true));

    #endregion ShowEyeDropper

    #region IsMouseOverPopup

    /// <summary>
    /// Gets a value indicating whether the mouse
    /// is currently over the ColorPalette.
    /// </summary>
    public bool IsMouseOverPopup {
      get {
        // This is false until a template has supplied the popup.
        return (_colorPaletteCanvasPopup != null && _colorPaletteCanvasPopup.IsMouseOver);
      }
    }

    #endregion IsMouseOverPopup

    #endregion Public Properties

    #region Events

    /// <summary>
    /// The EyeDropper has been clicked on.
    /// </summary>
    public event EventHandler<RoutedEventArgs> EyeDropperClicked;

    /// <summary>
    /// The Gradient Settings has been clicked on.
    /// </summary>
    public event EventHandler<RoutedEventArgs> GradientClicked;

    /// <summary>
    /// The delegate for our image clicked event handler.
    /// </summary>
    /// <param name="imageFillOptions">The ImageFillOption.</param>
    public delegate void ImageClickedEventHandler(ImageFillOptions imageFillOptions);

    /// <summary>
    /// One of the Image settings has been clicked on.
    /// </summary>
    public event ImageClickedEventHandler ImageClicked;

    /// <summary>
    /// The Advanced Color Picker has been clicked on.
    /// </summary>
    public event EventHandler<RoutedEventArgs> AdvancedClicked;

    /// <summary>
    /// The color palette has been opened.
    /// </summary>
    public event EventHandler<EventArgs> ColorPaletteOpened;


    /// <summary>
    /// Identifies the SelectedColorChanged event.
    /// </summary>
    public static readonly RoutedEvent SelectedColorChangedEvent =
        EventManager.RegisterRoutedEvent("SelectedColorChanged",
                                         RoutingStrategy.Bubble,
                                         typeof(RoutedPropertyChangedEventHandler<Brush>),
                                         typeof(ColorPalette));

    /// <summary>
    /// Occurs when the selected color changes.
    /// </summary>
    public event RoutedPropertyChangedEventHandler<Brush> SelectedColorChanged {
      add {
        AddHandler(SelectedColorChangedEvent, value);
      }
      remove {
        RemoveHandler(SelectedColorChangedEvent, value);
      }
    }

    private static void OnSelectedColorPropertyChanged(DependencyObject d,
                                                       DependencyPropertyChangedEventArgs e) {
      var colorPalette = (ColorPalette)d;

      if (colorPalette != null)
        colorPalette.OnSelectedColorChanged((Brush)e.OldValue, (Brush)e.NewValue);
    }

    /// <summary>
    /// The text is set from the new brush before the event below is raised, so its handlers see the
    /// new SelectedColorText.
    /// </summary>
    private void OnSelectedColorChanged(Brush oldValue, Brush newValue) {
      this.SelectedColorText = newValue != null ? newValue.ToString() : string.Empty;

      var args = new RoutedPropertyChangedEventArgs<Brush>(oldValue, newValue,
                                                           SelectedColorChangedEvent);

      // This is a bubbling routed event, so ancestors of the control can handle it as well.
      RaiseEvent(args);
    }

    #endregion Events

    /// <summary>
    /// Static constructor initialzes ColorPalette.
    /// </summary>
    static ColorPalette() {
      // This points the default style lookup at this type, so the theme template for ColorPalette
      // is used instead of the one for Control.
      DefaultStyleKeyProperty.OverrideMetadata(
        typeof(ColorPalette),
        new FrameworkPropertyMetadata(typeof(ColorPalette)));
    }

    /// <summary>
    /// Creates a new ColorPalette instance.
    /// </summary>
    public ColorPalette() {
      // The metadata default for RecentColors is null. UpdateRecentColors needs a collection, so
      // each instance gets its own here unless the host replaces it.
      RecentColors = new ObservableCollection<ColorItem>();
      Keyboard.AddKeyDownHandler(this, OnKeyDown);
      // This event only arrives while this control holds mouse capture, which
      // ColorPaletteToggleButton_Checked takes with CaptureMode.SubTree when the palette opens.
      Mouse.AddPreviewMouseDownOutsideCapturedElementHandler(this, OnMouseDownOutsideCapturedElement);

      // StandardColors has no metadata default. Each instance needs its own collection because the
      // ShowTransparency callback inserts into it and removes from it.
      StandardColors = CreateStandardColors();
    }

    /// <summary>
    /// Called when the in-memory representation of the control 
    /// template is applied to the visual tree.
    /// </summary>
    public override void OnApplyTemplate() {
      // Every named part below is required. A template that lacks one makes GetTemplateChild
      // return null, and the next line throws. A part of a different type makes the cast throw.
      // Handlers are attached again to the new parts each time a template is applied.
      base.OnApplyTemplate();

      _colorPaletteToggleButton = (ToggleButton)GetTemplateChild("PART_ColorPaletteToggleButton");
      _colorPaletteToggleButton.Checked += ColorPaletteToggleButton_Checked;

      _colorPaletteCanvasPopup = (Popup)GetTemplateChild("PART_ColorPalettePalettePopup");

      // The available, standard and recent lists all report picks through the same handler.
      _availableColors = (ListBox)GetTemplateChild("PART_AvailableColors");
      _availableColors.SelectionChanged += Color_SelectionChanged;

      _standardColors = (ListBox)GetTemplateChild("PART_StandardColors");
      _standardColors.SelectionChanged += Color_SelectionChanged;

      _recentColors = (ListBox)GetTemplateChild("PART_RecentColors");
      _recentColors.SelectionChanged += Color_SelectionChanged;

      _eyeDropperMenuItem = (MenuItem)GetTemplateChild("PART_EyeDropper");
      _eyeDropperMenuItem.Click += Eyedropper_Clicked;

      _gradientMenuItem = (MenuItem)GetTemplateChild("PART_Gradient");
      _gradientMenuItem.Click += Gradient_Clicked;

      _imageFillMenuItem = (MenuItem)GetTemplateChild("PART_Image");
      // The submenu is opened and closed by hand on left mouse-up, toggling whatever state it is
      // in now.
      _imageFillMenuItem.PreviewMouseLeftButtonUp += ImageFillMenuItem_PreviewMouseLeftButtonUp;

      _fillMyImageMenuItem = (MenuItem)GetTemplateChild("_fillMyImage");
      // The image sub-items act on preview mouse-up. Their handlers close the palette, report one
      // ImageFillOptions value and mark the event handled so the menu items do not process it
      // further.
      _fillMyImageMenuItem.PreviewMouseLeftButtonUp += FillMyImageMenuItem_PreviewMouseLeftButtonUp;

      _fillClipArtMenuItem = (MenuItem)GetTemplateChild("_fillClipArt");
      _fillClipArtMenuItem.PreviewMouseLeftButtonUp += FillClipArtMenuItem_PreviewMouseLeftButtonUp;

      _fillEditMenuItem = (MenuItem)GetTemplateChild("_fillEdit");
      _fillEditMenuItem.PreviewMouseLeftButtonUp += FillEditMenuItem_PreviewMouseLeftButtonUp;

      // The advanced picker is the part named "_colorMode", and it is reported through
      // AdvancedClicked.
      _advancedButton = (MenuItem)GetTemplateChild("_colorMode");
      _advancedButton.Click += AdvancedButton_Clicked;

      // This grid takes focus each time the palette opens.
      _gridStandardColors = (Grid)GetTemplateChild("_gridStandardColorsHost");
    }

    #region Event Handlers

    private void ColorPaletteToggleButton_Checked(object sender, RoutedEventArgs e) {
      if (_colorPaletteToggleButton.IsChecked.GetValueOrDefault(false)) {
        // Capture stays in place until CloseColorPalette releases it. While it is held, a press
        // anywhere outside reaches OnMouseDownOutsideCapturedElement and closes the palette.
        Mouse.Capture(this, CaptureMode.SubTree);
        _colorPaletteCanvasPopup.IsOpen = true;
        // This is worked out again on every open: "edit image" is offered only while the current
        // selection is an ImageBrush.
        _fillEditMenuItem.IsEnabled = (SelectedColor is ImageBrush);
        // Focus moves into the palette so key presses such as Escape are raised inside the control
        // while it is open.
        _gridStandardColors.Focus();

        // This is raised after the popup is open and capture is taken, and the toggle button is
        // the sender.
        if (ColorPaletteOpened != null)
          ColorPaletteOpened(sender, e);
      }
    }

    /// <summary>
    /// Each option handler closes the palette first, releasing capture and unchecking the toggle,
    /// and only then hands control to the host.
    /// </summary>
    private void AdvancedButton_Clicked(object sender, RoutedEventArgs e) {
      CloseColorPalette();

      if (AdvancedClicked != null)
        AdvancedClicked(sender, e);
    }

    /// <summary>
    /// Escape closes the palette whether or not it is open, since CloseColorPalette copes with
    /// either state.
    /// </summary>
    private void OnKeyDown(object sender, KeyEventArgs e) {
      switch (e.Key) {
        case Key.Escape:
          CloseColorPalette();
          break;
        case Key.Delete:
          // Delete is marked handled so it stops here and is not routed on to parent elements.
          e.Handled = true;
          break;
      }
    }

    private void OnMouseDownOutsideCapturedElement(object sender, MouseButtonEventArgs e) {
      // Presses on the popup content can arrive here as outside the capture. They are ignored so
      // that only presses elsewhere close the palette.
      if (_colorPaletteCanvasPopup.IsMouseOver)
        return;

      CloseColorPalette();
    }

    /// <summary>
    /// All three colour lists share this handler.
    /// </summary>
    private void Color_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      ListBox currentListBox = (ListBox)sender;

      if (e.AddedItems.Count > 0) {
        // Only the first added item is used.
        ColorItem colorItem = (ColorItem)e.AddedItems[0];
        // A new brush is made on every pick. Brushes compare by reference, so SelectedColorChanged
        // fires even when the same colour is chosen twice. The item's name is not carried over.
        this.SelectedColor = new SolidColorBrush(colorItem.Color);

        // The recent list is updated before the palette closes, so the list is already current on
        // the next open.
        UpdateRecentColors(colorItem);
        CloseColorPalette();
        // Clearing the selection lets the same item be picked again later. It also raises
        // SelectionChanged a second time with nothing added, which the Count test above skips.
        currentListBox.SelectedIndex = -1;
      }
    }

    private void Eyedropper_Clicked(object sender, RoutedEventArgs e) {
      CloseColorPalette();

      if (EyeDropperClicked != null)
        EyeDropperClicked(sender, e);
    }

    private void Gradient_Clicked(object sender, RoutedEventArgs e) {
      CloseColorPalette();

      if (GradientClicked != null)
        GradientClicked(sender, e);
    }

    /// <summary>
    /// Mouse-up on the image entry only toggles its submenu. It does not close the palette or raise
    /// ImageClicked.
    /// </summary>
    private void ImageFillMenuItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
      _imageFillMenuItem.IsSubmenuOpen = !_imageFillMenuItem.IsSubmenuOpen;
    }

    private void FillMyImageMenuItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
      CloseColorPalette();
      if (ImageClicked != null)
        ImageClicked(ImageFillOptions.MyImage);

      // Marked handled after the host callback has run.
      e.Handled = true;
    }

    private void FillClipArtMenuItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
      CloseColorPalette();
      if (ImageClicked != null)
        ImageClicked(ImageFillOptions.ClipArt);

      e.Handled = true;
    }

    private void FillEditMenuItem_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
      CloseColorPalette();
      if (ImageClicked != null)
        ImageClicked(ImageFillOptions.Edit);

      e.Handled = true;
    }

    #endregion Event Handlers

    /// <summary>
    /// Closes the ColorPalette if it's current open.
    /// </summary>
    public void CloseColorPalette() {
      // The null checks let this be called before a template is applied. Setting IsChecked to
      // false does not raise Checked, so closing never reopens the popup.
      if (_colorPaletteToggleButton != null)
        _colorPaletteToggleButton.IsChecked = false;

      if (_colorPaletteCanvasPopup != null)
        _colorPaletteCanvasPopup.IsOpen = false;

      // Passing null releases capture from whichever element holds it, not only from this control.
      Mouse.Capture(null);
    }

    /// <summary>
    /// An item already in the list, as judged by Contains, is neither added again nor moved. With
    /// 10 items, adding an 11th removes index 0, the oldest, leaving 10. Only one item is trimmed
    /// per call, so a longer list supplied by the host shrinks by one on each new pick.
    /// </summary>
    private void UpdateRecentColors(ColorItem colorItem) {
      if (!RecentColors.Contains(colorItem))
        RecentColors.Add(colorItem);

      if (RecentColors.Count > 10)
        RecentColors.RemoveAt(0);
    }

    /// <summary>
    /// Transparent stays at index 0 and keeps the exact name "Transparent", because the
    /// ShowTransparency callback finds it by that name and puts it back at that index.
    /// </summary>
    private static ObservableCollection<ColorItem> CreateStandardColors() {
      return new ObservableCollection<ColorItem>{
        new ColorItem(Colors.Transparent, "Transparent"),
        new ColorItem(Colors.White, "White"),
        new ColorItem(Colors.Gray, "Gray"),
        new ColorItem(Colors.Black, "Black"),
        new ColorItem(Colors.Red, "Red"),
        new ColorItem(Colors.Green, "Green"),
        new ColorItem(Colors.Blue, "Blue"),
        new ColorItem(Colors.Yellow, "Yellow"),
        new ColorItem(Colors.Orange, "Orange"),
        new ColorItem(Colors.Purple, "Purple")
      };
    }

    /// <summary>
    /// This is called once, for the AvailableColors metadata default. That makes it one collection
    /// shared by every ColorPalette that never sets AvailableColors, so any change to it shows in
    /// all of them.
    /// </summary>
    private static ObservableCollection<ColorItem> CreateAvailableColors() {
      return new ObservableCollection<ColorItem>{
        // Available colors
        new ColorItem(Color.FromRgb(192, 0, 0), ""),
        new ColorItem(Color.FromRgb(220, 20, 60), ""),
        new ColorItem(Color.FromRgb(173, 27, 27), ""),
        new ColorItem(Color.FromRgb(198, 43, 39), ""),
        new ColorItem(Color.FromRgb(159, 44, 59), ""),
        new ColorItem(Color.FromRgb(198, 43, 39), ""),
        new ColorItem(Color.FromRgb(159, 44, 59), ""),
        new ColorItem(Color.FromRgb(171, 69, 80), ""),
        new ColorItem(Color.FromRgb(237, 102, 124), ""),
        new ColorItem(Color.FromRgb(255, 255, 255), ""),

        new ColorItem(Color.FromRgb(255, 0, 0), ""),
        new ColorItem(Color.FromRgb(168, 36, 13), ""),
        new ColorItem(Color.FromRgb(235, 83, 82), ""),
        new ColorItem(Color.FromRgb(224, 61, 64), ""),
        new ColorItem(Color.FromRgb(212, 29, 33), ""),
        new ColorItem(Color.FromRgb(236, 11, 141), ""),
        new ColorItem(Color.FromRgb(212, 29, 33), ""),
        new ColorItem(Color.FromRgb(236, 11, 141), ""),
        new ColorItem(Color.FromRgb(246, 162, 182), ""),
        new ColorItem(Color.FromRgb(230, 230, 230), ""),

        new ColorItem(Color.FromRgb(255, 192, 0), ""),
        new ColorItem(Color.FromRgb(241, 93, 34), ""),
        new ColorItem(Color.FromRgb(238, 101, 57), ""),
        new ColorItem(Color.FromRgb(248, 152, 29), ""),
        new ColorItem(Color.FromRgb(252, 176, 28), ""),
        new ColorItem(Color.FromRgb(248, 152, 29), ""),
        new ColorItem(Color.FromRgb(252, 176, 28), ""),
        new ColorItem(Color.FromRgb(240, 191, 88), ""),
        new ColorItem(Color.FromRgb(255, 208, 77), ""),
        new ColorItem(Color.FromRgb(205, 205, 250), ""),

        new ColorItem(Color.FromRgb(255, 255, 55), ""),
        new ColorItem(Color.FromRgb(243, 210, 0), ""),
        new ColorItem(Color.FromRgb(255, 244, 33), ""),
        new ColorItem(Color.FromRgb(255, 254, 99), ""),
        new ColorItem(Color.FromRgb(255, 244, 33), ""),
        new ColorItem(Color.FromRgb(255, 254, 99), ""),
        new ColorItem(Color.FromRgb(255, 255, 1), ""),
        new ColorItem(Color.FromRgb(255, 241, 119), ""),
        new ColorItem(Color.FromRgb(255, 240, 137), ""),
        new ColorItem(Color.FromRgb(180, 180, 180), ""),

        new ColorItem(Color.FromRgb(53, 204, 0), ""),
        new ColorItem(Color.FromRgb(121, 153, 0), ""),
        new ColorItem(Color.FromRgb(140, 143, 62), ""),
        new ColorItem(Color.FromRgb(156, 188, 42), ""),
        new ColorItem(Color.FromRgb(140, 143, 62), ""),
        new ColorItem(Color.FromRgb(156, 188, 42), ""),
        new ColorItem(Color.FromRgb(198, 208, 84), ""),
        new ColorItem(Color.FromRgb(227, 230, 125), ""),
        new ColorItem(Color.FromRgb(206, 216, 92), ""),
        new ColorItem(Color.FromRgb(155, 155, 155), ""),

        new ColorItem(Color.FromRgb(0, 53, 0), ""),
        new ColorItem(Color.FromRgb(2, 96, 2), ""),
        new ColorItem(Color.FromRgb(46, 147, 5), ""),
        new ColorItem(Color.FromRgb(61, 158, 43), ""),
        new ColorItem(Color.FromRgb(120, 157, 87), ""),
        new ColorItem(Color.FromRgb(165, 220, 74), ""),
        new ColorItem(Color.FromRgb(120, 157, 87), ""),
        new ColorItem(Color.FromRgb(165, 220, 74), ""),
        new ColorItem(Color.FromRgb(150, 203, 89), ""),
        new ColorItem(Color.FromRgb(120, 120, 120), ""),

        new ColorItem(Color.FromRgb(0, 176, 240), ""),
        new ColorItem(Color.FromRgb(0, 118, 135), ""),
        new ColorItem(Color.FromRgb(33, 145, 154), ""),
        new ColorItem(Color.FromRgb(48, 177, 206), ""),
        new ColorItem(Color.FromRgb(28, 195, 187), ""),
        new ColorItem(Color.FromRgb(48, 177, 206), ""),
        new ColorItem(Color.FromRgb(28, 195, 187), ""),
        new ColorItem(Color.FromRgb(112, 203, 198), ""),
        new ColorItem(Color.FromRgb(165, 219, 217), ""),
        new ColorItem(Color.FromRgb(90, 90, 90), ""),

        new ColorItem(Color.FromRgb(0, 112, 192), ""),
        new ColorItem(Color.FromRgb(23, 130, 166), ""),
        new ColorItem(Color.FromRgb(0, 136, 184), ""),
        new ColorItem(Color.FromRgb(80, 147, 200), ""),
        new ColorItem(Color.FromRgb(105, 167, 250), ""),
        new ColorItem(Color.FromRgb(80, 147, 200), ""),
        new ColorItem(Color.FromRgb(105, 167, 250), ""),
        new ColorItem(Color.FromRgb(111, 171, 197), ""),
        new ColorItem(Color.FromRgb(172, 212, 241), ""),
        new ColorItem(Color.FromRgb(60, 60, 60), ""),

        new ColorItem(Color.FromRgb(10, 43, 140), ""),
        new ColorItem(Color.FromRgb(0, 32, 96), ""),
        new ColorItem(Color.FromRgb(37, 57, 129), ""),
        new ColorItem(Color.FromRgb(1, 64, 99), ""),
        new ColorItem(Color.FromRgb(52, 87, 120), ""),
        new ColorItem(Color.FromRgb(1, 64, 99), ""),
        new ColorItem(Color.FromRgb(52, 87, 120), ""),
        new ColorItem(Color.FromRgb(11, 82, 136), ""),
        new ColorItem(Color.FromRgb(115, 142, 167), ""),
        new ColorItem(Color.FromRgb(30, 30, 30), ""),

        new ColorItem(Color.FromRgb(112, 48, 160), ""),
        new ColorItem(Color.FromRgb(102, 0, 51), ""),
        new ColorItem(Color.FromRgb(150, 0, 190), ""),
        new ColorItem(Color.FromRgb(152, 83, 150), ""),
        new ColorItem(Color.FromRgb(148, 132, 190), ""),
        new ColorItem(Color.FromRgb(152, 83, 150), ""),
        new ColorItem(Color.FromRgb(148, 132, 190), ""),
        new ColorItem(Color.FromRgb(180, 152, 255), ""),
        new ColorItem(Color.FromRgb(204, 193, 219), ""),
        new ColorItem(Color.FromRgb(0, 0, 0), ""),

        new ColorItem(Color.FromRgb(117, 71, 56), ""),
        new ColorItem(Color.FromRgb(155, 127, 89), ""),
        new ColorItem(Color.FromRgb(185, 118, 47), ""),
        new ColorItem(Color.FromRgb(219, 138, 61), ""),
        new ColorItem(Color.FromRgb(106, 86, 79), ""),
        new ColorItem(Color.FromRgb(219, 138, 61), ""),
        new ColorItem(Color.FromRgb(106, 86, 79), ""),
        new ColorItem(Color.FromRgb(172, 165, 147), ""),
        new ColorItem(Color.FromRgb(233, 227, 214), ""),
        new ColorItem(Color.FromRgb(90, 64, 49), ""),
      };
    }
  }
}
