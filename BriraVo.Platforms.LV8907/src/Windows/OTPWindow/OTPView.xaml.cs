/*
 * WPF code-behind for a View whose constructor only loads its paired XAML markup.
 */
#region

using System.Windows;
using System.Windows.Controls;
using BriraVo.Core.MVVM;

#endregion

namespace BriraVo.Platforms.LV8907.Windows.OTPWindow
{
    /// <summary>
    ///     OTPView.xaml 的互動邏輯
    /// </summary>
    public partial class OTPView : View
    {
        public OTPView()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
