/*
 * Shows message and yes/no dialogs as Telerik RadWindow alerts and confirms. Each dialog is owned
 * by the application's main window, and its text wraps inside a 350-pixel-wide block.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BriraVo.Core.MessageBox
{
    public class MessageBoxService : IMessageBoxService
    {
        public void Show(string message)
        {
            DialogParameters parameters = new DialogParameters
            {
                Header = "Information",
                Content = new TextBlock{ Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 350 },
                Owner = Application.Current.MainWindow,
                OkButtonContent = "OK"
            };

            RadWindow.Alert(parameters);
        }

        public void Show(string message, EMessageSign sign)
        {
            DialogParameters parameters = new DialogParameters
            {
                Header = "Information",
                Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 350 },
                Owner = Application.Current.MainWindow,
                OkButtonContent = "OK"
            };

            RadWindow.Alert(parameters);
        }

        public bool Confirm(string message)
        {
            // Starts as false, so a dialog closed without a choice counts as "No". The result is
            // true only if Closed has run with a true DialogResult before the return.
            bool ret = false;
            DialogParameters parameters = new DialogParameters
            {
                Header = "Confirmation",
                Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 350 },
                Owner = Application.Current.MainWindow,
                OkButtonContent = "Yes",
                CancelButtonContent = "No",
                Closed = delegate (object s, WindowClosedEventArgs e) {
                    if (e.DialogResult.HasValue) // null - window is closed via escape or alt + F4
                        ret = (bool)e.DialogResult;
                }
            };

            // The handler writes ret through the closure, and the method returns whatever value
            // ret holds once this call comes back.
            RadWindow.Confirm(parameters);
            return ret;
        }
    }
}
