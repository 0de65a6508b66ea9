/*
 * Two configuration modes: changing values, or changing cells.
 */
namespace BriraVo.Core.Enums
{
    public enum ConfigurationMode
    {
        ValuesChangeMode,
        CellsChangeMode
    }
}
