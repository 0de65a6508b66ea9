// Stand-in for Telerik UI for WPF (DateTimeContinuousAxis of ChartView): a time axis holding its
// label format. It draws nothing.
using System.Windows;

namespace Telerik.Windows.Controls.ChartView
{
    public class DateTimeContinuousAxis : CartesianAxis
    {
        public static readonly DependencyProperty LabelFormatProperty =
            DependencyProperty.Register(nameof(LabelFormat), typeof(string), typeof(DateTimeContinuousAxis));

        public string LabelFormat
        {
            get { return (string)GetValue(LabelFormatProperty); }
            set { SetValue(LabelFormatProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new DateTimeContinuousAxis();
        }
    }
}
