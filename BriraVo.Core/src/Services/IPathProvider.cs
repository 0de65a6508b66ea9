/*
 * Contract for asking the user for a file path to open or save; each longer overload adds a
 * default extension, then a file filter, then a starting file name.
 */
namespace BriraVo.Core.Services
{
    /// <summary>
    /// Provides a method for getting path from system dialogs
    /// </summary>
    public interface IPathProvider
    {
        string OpenPath();
        string OpenPath(string defaultExtension);
        string OpenPath(string defaultExtension, string filter);
        string OpenPath(string defaultExtension, string filter, string fileName);
        string SavePath();
        string SavePath(string defaultExtension);
        string SavePath(string defaultExtension, string filter);
        string SavePath(string defaultExtension, string filter, string fileName);
    }
}
