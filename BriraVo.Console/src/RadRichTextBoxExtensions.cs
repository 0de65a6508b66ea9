using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.FormatProviders.Html;

namespace BriraVo.Console
{
    public static class RadRichTextBoxExtensions
    {
        /// <summary>
        /// Bound to LogContent. Each new value replaces the whole document.
        /// </summary>
        public static readonly DependencyProperty HtmlContentProperty =
            DependencyProperty.RegisterAttached("HtmlContent", typeof(string), typeof(RadRichTextBoxExtensions),
                new FrameworkPropertyMetadata(HtmlContentChanged));


        private static void HtmlContentChanged(DependencyObject dp, DependencyPropertyChangedEventArgs args)
        {
            var rtb = dp as RadRichTextBox;
            if (rtb == null)
                return;

            var str = args.NewValue as string;
            
            // Captured on the thread running this handler, which owns the box, so the imported
            // document can be handed back to it.
            var disp = Dispatcher.CurrentDispatcher;
            
            ThreadPool.QueueUserWorkItem(_ =>
            {
                // HTML import runs on a pool thread so large logs do not block the UI.
                var provider = new HtmlFormatProvider();
                var doc = provider.Import(str);
                // SystemIdle applies the swap after other pending dispatcher work. Moving the
                // caret and scrolling to the end keep the newest line in view. An import that
                // finishes after a newer value was set is dropped, so older content never
                // replaces the newest.
                disp.BeginInvoke(new Action(() =>
                {
                    if (GetHtmlContent(rtb) != str)
                        return;
                    rtb.Document = doc;
                    rtb.Document.CaretPosition.MoveToLastPositionInDocument();
                    rtb.ScrollToVerticalOffset(Double.MaxValue);
                }), System.Windows.Threading.DispatcherPriority.SystemIdle);
            }
            );
        }

        public static void SetHtmlContent(UIElement element, string value)
        {
            element.SetValue(HtmlContentProperty, value);
        }
        public static string GetHtmlContent(UIElement element)
        {
            return (string)element.GetValue(HtmlContentProperty);
        }
    }
}
