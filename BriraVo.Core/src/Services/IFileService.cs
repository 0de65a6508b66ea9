using System.Windows.Media;

namespace BriraVo.Core.Services
{
    /// <summary>
    /// Provides methods for manipulation with files
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Saves free text to a file on disk
        /// </summary>
        /// <param name="path">Path of file to save</param>
        /// <param name="content">Content of saved file</param>
        /// <returns>True for success, false otherwise</returns>
        bool SaveTextToFile(string path, string content);

        /// <summary>
        /// Get free text from a file on disk
        /// </summary>
        /// <param name="path">Path of file to get</param>
        /// <returns>Content of loaded file</returns>
        string LoadFile(string path);

        /// <summary>
        /// Get all lines of free text contained in a file on disk
        /// </summary>
        /// <returns>Lines of content in loaded file</returns>
        string[] LoadAllLines(string path);

        /// <summary>
        /// Saves visual control to the image on disk
        /// </summary>
        /// <param name="path">Path of file to save</param>
        void SaveControlToImageFile(string path, Visual target);
    }
}
