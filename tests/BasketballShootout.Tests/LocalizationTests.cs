// The second way to the localized strings: LocalizationManager and the strings data under Resources/localization.
using System.Globalization;
using Xunit;

public class LocalizationTests
{
	[Fact]
	public void GetStringAnswersTheEnglishStringAndNotFoundForAnUnknownIndex()
	{
		// Keep the runner's culture so the finally block can restore it for the other tests in the
		// same process.
		CultureInfo before = CultureInfo.CurrentCulture;
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo("ja-JP");       // no Japanese strings data: the English ones
			Game.StartAtMainMenu();
			ILocalizedResource strings = LocalizationManager.GetInstance();
			Assert.Equal("Buy", strings.GetString(_ILocalizedResource_Impl.btn_buy));
			Assert.Equal("Play", strings.GetString(_ILocalizedResource_Impl.mnu_btn_play));
			// An index with no string answers this marker text instead of throwing.
			Assert.Equal("!string-not-found", strings.GetString(9999));
		}
		finally
		{
			CultureInfo.CurrentCulture = before;
		}
	}
}
