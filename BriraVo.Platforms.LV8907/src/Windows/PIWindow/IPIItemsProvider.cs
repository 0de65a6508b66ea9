/*
 * Contract for looking up a PIItem by code pair, index or preset value.
 */
namespace BriraVo.Platforms.LV8907.Windows.PIWindow
{
	public interface IPIItemsProvider
	{
		PIItem GetItem(byte codeX, byte codeG);
		PIItem GetItemFromIndex(byte index);
		PIItem GetItemFromPreset(double preset);
	}
}
