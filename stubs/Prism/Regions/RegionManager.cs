// Stand-in for Prism (Prism.Regions.IRegionManager): no Prism package is served here. The shell
// places views itself, so the region manager has no members.
namespace Prism.Regions
{
    public interface IRegionManager
    {
    }

    public class RegionManager : IRegionManager
    {
    }
}
