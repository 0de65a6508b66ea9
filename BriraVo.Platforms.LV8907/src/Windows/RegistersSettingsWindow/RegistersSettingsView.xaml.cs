/*
 * Code-behind for the registers settings view; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using BriraVo.Core.MVVM;
using System.Windows;

namespace BriraVo.Platforms.LV8907.Windows.RegistersSettingsWindow
{
    /// <summary>
    /// Логика взаимодействия для RegistersSettingsView.xaml
    /// </summary>
    public partial class RegistersSettingsView : View
    {
        public RegistersSettingsView()
        {
            InitializeComponent();
        }
    }
}
