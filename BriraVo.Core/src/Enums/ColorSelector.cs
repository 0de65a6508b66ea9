/*
 * Selectable colours, named like the WPF named colours White through DarkGoldenrod.
 */
namespace BriraVo.Core.Enums
{
    public enum ColorSelector
    {
        White,
        Gray,
        OliveDrab,
        DarkSeaGreen,
        BurlyWood,
        Aquamarine,
        CadetBlue,
        DarkGoldenrod
    }
}
