// Stand-in for Telerik UI for WPF (LineSeries of ChartView): a series of RadCartesianChart holding
// its items, the names of the item properties that give category and value, its own vertical
// axis and its visibility. It draws nothing. A Freezable, so bindings set on it find the chart's
// DataContext.
using System.Collections;
using System.Windows;

namespace Telerik.Windows.Controls.ChartView
{
    public class LineSeries : Freezable
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(LineSeries));

        public static readonly DependencyProperty CategoryBindingProperty =
            DependencyProperty.Register(nameof(CategoryBinding), typeof(string), typeof(LineSeries));

        public static readonly DependencyProperty ValueBindingProperty =
            DependencyProperty.Register(nameof(ValueBinding), typeof(string), typeof(LineSeries));

        public static readonly DependencyProperty VerticalAxisProperty =
            DependencyProperty.Register(nameof(VerticalAxis), typeof(CartesianAxis), typeof(LineSeries));

        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register(nameof(Visibility), typeof(Visibility), typeof(LineSeries), new PropertyMetadata(Visibility.Visible));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string CategoryBinding
        {
            get { return (string)GetValue(CategoryBindingProperty); }
            set { SetValue(CategoryBindingProperty, value); }
        }

        public string ValueBinding
        {
            get { return (string)GetValue(ValueBindingProperty); }
            set { SetValue(ValueBindingProperty, value); }
        }

        public CartesianAxis VerticalAxis
        {
            get { return (CartesianAxis)GetValue(VerticalAxisProperty); }
            set { SetValue(VerticalAxisProperty, value); }
        }

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new LineSeries();
        }
    }
}
