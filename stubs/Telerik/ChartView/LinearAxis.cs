// Stand-in for Telerik UI for WPF (LinearAxis of ChartView): a numeric axis holding its range; a
// null Minimum or Maximum means an automatic range. It draws nothing.
using System.Windows;

namespace Telerik.Windows.Controls.ChartView
{
    public class LinearAxis : CartesianAxis
    {
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register(nameof(Minimum), typeof(double?), typeof(LinearAxis));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register(nameof(Maximum), typeof(double?), typeof(LinearAxis));

        public double? Minimum
        {
            get { return (double?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double? Maximum
        {
            get { return (double?)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new LinearAxis();
        }
    }
}
