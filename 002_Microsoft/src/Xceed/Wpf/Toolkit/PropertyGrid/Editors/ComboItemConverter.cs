using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
  /// <summary>
  /// Convert the posible value of the property to the right item so it can be selected in a ComboBox.
  /// </summary>
  internal class ComboItemConverter : IValueConverter
  {
    IList<object> _items;

    public ComboItemConverter( IList<object> items )
    {
      _items = items;
    }

    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      foreach( var item in _items )
      {
        // Reference equality matches the item itself; a described item is only matched through its
        // Value.
        if( item == value )
          return item;
        else
        {
          var itemWithDescription = item as ComboItemWithDescription;

          // A described item whose Value is null matches a null value.
          if( ( itemWithDescription != null ) && object.Equals( itemWithDescription.Value, value ) )
            return item;
        }
      }
      // No matching item leaves the ComboBox with no selection.
      return null;
    }

    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      var itemWithDescription = value as ComboItemWithDescription;
      // Described items are unwrapped to their Value so the property receives the raw value, not
      // the list entry.
      return ( itemWithDescription == null ) ? value : itemWithDescription.Value;
    }
  }
}
