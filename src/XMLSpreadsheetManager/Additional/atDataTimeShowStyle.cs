/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace ralnelin.XMLSpreadsheetManager.Additional
{
	class atDataTimeShowStyle
	{
		public atDataTimeShowStyle()
		{
		}
	}
}
