/*
 * Lets the property grid edit System.Drawing.Color properties with the WPF ColorPicker. The editor
 * binds the picker's SelectedColor and passes values through a converter that copies the alpha,
 * red, green and blue channels between the two color types.
 */
using System;
using System.Drawing;
using System.Windows.Data;
using System.Globalization;

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
  public class GdiColorEditor : TypeEditor<ColorPicker>
  {
    private class GdiWpfColorConverter : IValueConverter
    {
      public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
      {
        var gdiValue = (System.Drawing.Color) value;
        // Only the four channels carry over, so a known color such as Red arrives as 255, 255, 0,
        // 0, and ConvertBack returns an unnamed color with those channels.
        return System.Windows.Media.Color.FromArgb( gdiValue.A, gdiValue.R, gdiValue.G, gdiValue.B );
      }

      public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
      {
        var wpfValue = ( System.Windows.Media.Color )value ;
        return System.Drawing.Color.FromArgb( wpfValue.A, wpfValue.R, wpfValue.G, wpfValue.B );
      }
    }

    protected override void SetControlProperties()
    {
      Editor.BorderThickness = new System.Windows.Thickness( 0.0 );
      Editor.DisplayColorAndName = true;
    }

    protected override void SetValueDependencyProperty()
    {
      // The property value is bound to SelectedColor, so the converter sits between them.
      ValueProperty = Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty;
    }

    protected override IValueConverter CreateValueConverter()
    {
      return new GdiWpfColorConverter();
    }
  }
}
