namespace BriraVo.Common.Infrastructure
{
    /// <summary>
    /// Where a platform keeps its profiles: its folder and the profiles' file extension.
    /// </summary>
    public interface IPlatformSettings
    {
        string Name { get; }

        string Directory { get; }

        string SubplatformsExtension { get; }
    }
}
