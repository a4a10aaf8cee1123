/*
 * Pairs a value with display text for combo box items; the text falls back to the value's string
 * form and is what ToString returns.
 */
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors {
    public class ComboItemWithDescription {
        public object Value { get; private set; }
        public string Description { get; private set; }
        public ComboItemWithDescription (object value, string description) {
            Value = value;
            // Only a null description falls back to the value's text; an empty one is kept.
            Description = description ?? Value.ToString();
        }
        public override string ToString () {
            return Description;
        }
    }
}
