// Stand-in for the commercial RadRibbonView, which no registry here serves: a plain control with nothing added.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadRibbonView : Control
    {
    }
}
