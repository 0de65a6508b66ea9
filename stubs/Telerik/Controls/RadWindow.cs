// Stand-in for Telerik UI for WPF (RadWindow dialogs): shows plain WPF message boxes.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class DialogParameters
    {
        public object Header { get; set; }

        public object Content { get; set; }

        public Window Owner { get; set; }

        public object OkButtonContent { get; set; }

        public object CancelButtonContent { get; set; }

        public EventHandler<WindowClosedEventArgs> Closed { get; set; }
    }

    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; set; }
    }

    public static class RadWindow
    {
        public static void Alert(DialogParameters parameters)
        {
            Show(parameters, MessageBoxButton.OK);
        }

        /// <summary>
        /// Blocks until the box is closed, then reports Yes as a true DialogResult.
        /// </summary>
        public static void Confirm(DialogParameters parameters)
        {
            Show(parameters, MessageBoxButton.YesNo);
        }

        private static void Show(DialogParameters parameters, MessageBoxButton buttons)
        {
            // Only text is shown: a TextBlock's Text or the content's string form. OkButtonContent
            // and CancelButtonContent are ignored, whereas Telerik's dialog shows the content
            // itself and those button labels.
            var text = parameters.Content is TextBlock textBlock ? textBlock.Text : Convert.ToString(parameters.Content);
            var caption = Convert.ToString(parameters.Header);
            var result = parameters.Owner != null
                ? MessageBox.Show(parameters.Owner, text, caption, buttons)
                : MessageBox.Show(text, caption, buttons);
            parameters.Closed?.Invoke(null, new WindowClosedEventArgs
            {
                DialogResult = result == MessageBoxResult.Yes || result == MessageBoxResult.OK
            });
        }
    }
}
