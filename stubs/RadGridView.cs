// Stand-in for the commercial RadGridView, which no registry here serves: WPF's DataGrid does the work,
// one row per bound item with a column for each of its public properties.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadGridView : DataGrid
    {
        public RadGridView()
        {
            // No blank row for new items: only the bound items are shown.
            CanUserAddRows = false;
        }
    }
}
