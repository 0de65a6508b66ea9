/*
 * Gives the string names for the UI regions as static properties. Each getter returns a string
 * equal to its own property name, so views can refer to a region through a constant instead of a
 * literal.
 */
namespace BriraVo.Core
{
    /// <summary>
    /// A new getter should keep the same value in both places: for example, a RightRegion property
    /// would return "RightRegion".
    /// </summary>
    public static class RegionNames
    {
        public static string MainRegion
        {
            get { return "MainRegion"; }
        }

        public static string SubplatformsRegion
        {
            get { return "SubplatformsRegion"; }
        }

        public static string PlatformsRegion
        {
            get { return "PlatformsRegion"; }
        }

        public static string ConsoleRegion
        {
            get { return "ConsoleRegion"; }
        }

        public static string TopFirstRegion
        {
            get { return "TopFirstRegion"; }
        }

        public static string TopSecondRegion
        {
            get { return "TopSecondRegion"; }
        }

        public static string MiddleRegion
        {
            get { return "MiddleRegion"; }
        }

        public static string BottomRegion
        {
            get { return "BottomRegion"; }
        }

        public static string ChartsRegion
        {
            get { return "ChartsRegion"; }
        }
    }
}
