// Stand-in for Telerik UI for WPF (RadCartesianChart): a plain control that draws nothing.
namespace Telerik.Windows.Controls
{
    public class RadCartesianChart : System.Windows.Controls.Control
    {
    }
}
