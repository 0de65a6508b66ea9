/*
 * Implements IPathProvider with Win32 file dialogs: every overload funnels into DialogResult,
 * which builds an open or save dialog, shows it modally and returns the chosen path, or an empty
 * string when the user cancels.
 */
using System.Windows;
using Microsoft.Win32;

namespace BriraVo.Core.Services
{
    public class PathProvider : IPathProvider
    {
        /// <summary>
        /// Selects which dialog class DialogResult builds.
        /// </summary>
        private enum DialogType { Open, Save }
        /// <summary>
        /// Shorter overloads pass empty strings for omitted arguments, so OpenPath("csv") equals
        /// OpenPath("csv", "", "").
        /// </summary>
        public string OpenPath() { return OpenPath(string.Empty, string.Empty, string.Empty); }
        public string OpenPath(string defaultExtension) { return OpenPath(defaultExtension, string.Empty, string.Empty); }
        public string OpenPath(string defaultExtension, string filter) { return OpenPath(defaultExtension, filter, string.Empty); }

        public string SavePath() { return SavePath(string.Empty, string.Empty, string.Empty); }
        public string SavePath(string defaultExtension) { return SavePath(defaultExtension, string.Empty, string.Empty); }
        public string SavePath(string defaultExtension, string filter) { return SavePath(defaultExtension, filter, string.Empty); }


        public string OpenPath(string defaultExtension, string filter, string fileName)
        {
            return DialogResult(defaultExtension, filter, fileName, DialogType.Open);
        }

        public string SavePath(string defaultExtension, string filter, string fileName)
        {
            return DialogResult(defaultExtension, filter, fileName, DialogType.Save);
        }

        /// <summary>
        /// Both dialog kinds derive from FileDialog, so filter, extension and name are set the same
        /// way; any DialogType other than Open gets the save dialog.
        /// </summary>
        private static string DialogResult(string defaultExtension, string filter, string fileName, DialogType dialogType)
        {
            FileDialog dlg;
            switch (dialogType)
            {
                case DialogType.Open:
                    dlg = new OpenFileDialog { Filter = filter, DefaultExt = defaultExtension, FileName = fileName };
                    break;
                default:
                    dlg = new SaveFileDialog { Filter = filter, DefaultExt = defaultExtension, FileName = fileName };
                    break;
            }

            // Shown on the UI thread, because event handlers that ask for a path run on pool threads.
            bool? result = Application.Current.Dispatcher.Invoke(() => dlg.ShowDialog());
            // ShowDialog gives null or false on cancel; both map to an empty string, so callers
            // test for empty rather than null.
            return (result ?? false) ? dlg.FileName : string.Empty;
        }
    }
}
