namespace ColorPaletteExample {
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using Microsoft.Windows.Controls;
  using Microsoft.Windows.Controls.NullableToggelButton;

  /// <summary>
  /// Example for the control library: one window with a ColorPalette that paints the window
  /// with the picked brush, and a three-state NullableToggleButton.
  /// </summary>
  public static class Program {
    [STAThread]
    public static void Main() {
      var window = new Window { Title = "ColorPalette example", Width = 400, Height = 300 };
      var palette = new ColorPalette { DisplayColorAndName = true, ShowRecentColors = true };
      palette.SelectedColorChanged += (sender, e) => window.Background = e.NewValue;

      var panel = new StackPanel();
      panel.Children.Add(palette);
      panel.Children.Add(new NullableToggleButton { IsThreeState = true, Content = "Three states" });
      window.Content = panel;
      new Application().Run(window);
    }
  }
}
