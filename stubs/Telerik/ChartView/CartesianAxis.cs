// Stand-in for Telerik UI for WPF (CartesianAxis of ChartView): an axis of RadCartesianChart that
// holds its settings and draws nothing. A Freezable, so bindings set on it find the chart's
// DataContext.
using System.Windows;

namespace Telerik.Windows.Controls.ChartView
{
    public abstract class CartesianAxis : Freezable
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(object), typeof(CartesianAxis));

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
    }
}
