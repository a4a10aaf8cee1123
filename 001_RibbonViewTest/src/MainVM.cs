/*
 * Exposes an observable collection of DataItem objects, starting empty, through the Units
 * property.
 */
using System.Collections.ObjectModel;

namespace RibbonViewTest
{
    /// <summary>
    /// MainVM
    /// </summary>
    public class MainVM
    {
        public MainVM()
        {
            Units = new ObservableCollection<DataItem>() 
            {
            };
        }

        private ObservableCollection<DataItem> _units;

        public ObservableCollection<DataItem> Units
        {
            get { return _units; }
            // Assigning a new collection only swaps the stored reference, and the setter raises no
            // change notification.
            set { _units = value; }
        }


    }
}
