/*
 * Extends the framework toggle button with three double-valued dependency properties, each
 * defaulting to 1.0. Their CLR wrappers only forward to GetValue and SetValue, so styles, bindings
 * and animations can set them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Microsoft.Windows.Controls.NullableToggelButton
{
    /// <summary>
    /// Adds no behaviour of its own, so checked, unchecked and three-state handling all come from
    /// the ToggleButton base.
    /// </summary>
    public class NullableToggleButton: ToggleButton
	{

        /// <summary>
        /// The metadata has no change callback or coercion, so any double is stored as given,
        /// including values outside 0 to 1.
        /// </summary>
        public static readonly DependencyProperty BackgroundOpacityProperty =
            DependencyProperty.Register("BackgroundOpacity", typeof (double), typeof (NullableToggleButton),
                                        new PropertyMetadata(1.0));

        public double BackgroundOpacity
        {
            get { return (double) GetValue(BackgroundOpacityProperty); }
            set { SetValue(BackgroundOpacityProperty, value); }
        }

        public static readonly DependencyProperty ImageCheckOpacityProperty =
            DependencyProperty.Register("ImageCheckOpacity", typeof (double), typeof (NullableToggleButton),
                                        new PropertyMetadata(1.0));

        public double ImageCheckOpacity
        {
            get { return (double) GetValue(ImageCheckOpacityProperty); }
            set { SetValue(ImageCheckOpacityProperty, value); }
        }

        public static readonly DependencyProperty ImageDelOpacityProperty =
            DependencyProperty.Register("ImageDelOpacity", typeof (double), typeof (NullableToggleButton),
                                        new PropertyMetadata(1.0));

        public double ImageDelOpacity
        {
            get { return (double) GetValue(ImageDelOpacityProperty); }
            set { SetValue(ImageDelOpacityProperty, value); }
        }
	}
}
