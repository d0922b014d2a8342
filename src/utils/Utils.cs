/*
 * Shows a tip through TipsManager, passing an empty second argument.
 */
namespace utils
{
	public class Utils
	{
		public static void ShowTip (string text)
		{
			TipsManager.showMessage (text, string.Empty);
		}
	}
}
