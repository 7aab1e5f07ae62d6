/*
 * Runs a level and the menu under three UI cultures and checks their labels.
 * Application.systemLanguage parses the culture's parent English name, so "tr-TR" gives Turkish,
 * while "de-DE" gives German, which has no enum member, reads as Unknown and must fall back to
 * English. The culture is restored in finally so later tests keep theirs.
 */
using System.Globalization;
using Xunit;

public class LanguageTests : SceneTest
{
	[Theory]
	[InlineData("tr-TR", "CAN :", "LEVEL", "VİDEO İZLE", "SEÇ")]
	[InlineData("ru-RU", "Жизнь :", "Уровень", "СМОТРЕТЬ ВИДЕО", "ВЫБРАТЬ")]
	[InlineData("de-DE", "HEALTH :", "LEVEL", "WATCH VIDEO", "SELECT")]
	public void LabelsFollowTheSystemLanguageElseEnglish(string culture, string health, string level, string watchvideo, string sec)
	{
		var before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try
		{
			StartLevel(1);
			Assert.Equal((health, level), (Screen("health"), Screen("level")));
			var mm = StartMenu();
			Assert.Equal((watchvideo, sec), (mm.videoizle.GetComponentInChildren<UnityEngine.UI.Text>().text, mm.SEC[11].GetComponent<UnityEngine.UI.Text>().text));
		}
		finally { CultureInfo.CurrentUICulture = before; }
	}
}
