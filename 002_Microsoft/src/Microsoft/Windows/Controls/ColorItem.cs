namespace Microsoft.Windows.Controls {
  using System.Windows.Media;

  /// <summary>
  /// A color the ColorPalette offers, with the name shown for it.
  /// </summary>
  public class ColorItem {
    public Color Color { get; private set; }
    public string Name { get; private set; }

    public ColorItem(Color color, string name) {
      Color = color;
      Name = name;
    }
  }
}
