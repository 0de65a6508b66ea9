namespace BriraVo.Common.Infrastructure
{
    /// <summary>
    /// Settings of the program itself.
    /// </summary>
    public interface IBriraVoSettings
    {
        /// <summary>
        /// Folder beside the program that holds one folder per platform.
        /// </summary>
        string PlatformsDirectory { get; }
    }
}
