// Stand-in for Telerik UI for WPF (RadCartesianChart): a plain control that holds its axes and
// series and draws nothing.
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Windows.Controls
{
    public class RadCartesianChart : Control
    {
        public static readonly DependencyProperty HorizontalAxisProperty =
            DependencyProperty.Register(nameof(HorizontalAxis), typeof(CartesianAxis), typeof(RadCartesianChart));

        public static readonly DependencyProperty VerticalAxisProperty =
            DependencyProperty.Register(nameof(VerticalAxis), typeof(CartesianAxis), typeof(RadCartesianChart));

        private static readonly DependencyPropertyKey SeriesPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Series), typeof(FreezableCollection<LineSeries>), typeof(RadCartesianChart), new PropertyMetadata());

        public static readonly DependencyProperty SeriesProperty = SeriesPropertyKey.DependencyProperty;

        public RadCartesianChart()
        {
            // Held as a property value, so the series get the chart's DataContext for their
            // bindings.
            SetValue(SeriesPropertyKey, new FreezableCollection<LineSeries>());
        }

        public CartesianAxis HorizontalAxis
        {
            get { return (CartesianAxis)GetValue(HorizontalAxisProperty); }
            set { SetValue(HorizontalAxisProperty, value); }
        }

        public CartesianAxis VerticalAxis
        {
            get { return (CartesianAxis)GetValue(VerticalAxisProperty); }
            set { SetValue(VerticalAxisProperty, value); }
        }

        public FreezableCollection<LineSeries> Series
        {
            get { return (FreezableCollection<LineSeries>)GetValue(SeriesProperty); }
        }
    }
}
