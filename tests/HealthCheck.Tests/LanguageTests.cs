/*
 * Switches the shared translation manager between Korean and English and checks that one id
 * translates differently in each, with Korean matching the Language singleton's text. It also
 * checks that an id with no text comes back unchanged.
 */
using CommonLib;
using HealthCheck.Infrastructure.Localization;
using Xunit;

namespace HealthCheck.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void Current_language_changes_the_translation_and_an_unknown_id_comes_back()
        {
            TranslationManager manager = TranslationManager.Instance;
            manager.TranslationProvider = new SSMTranslationProvider();
            try
            {
                manager.CurrentLanguage = LANGUAGE_TYPE.KOREAN;
                object korean = manager.Translate("IDS_CMS_CONNECTED");
                Assert.Equal(Language.GetInstance().GetText("IDS_CMS_CONNECTED"), korean);

                manager.CurrentLanguage = LANGUAGE_TYPE.ENGLISH;
                Assert.Equal("Connected", manager.Translate("IDS_CMS_CONNECTED"));
                Assert.NotEqual(korean, manager.Translate("IDS_CMS_CONNECTED"));
                Assert.Equal("IDS_NO_SUCH_TEXT", manager.Translate("IDS_NO_SUCH_TEXT"));
            }
            finally
            {
                // The manager is a single shared instance, so the language is reset to English
                // even when an assertion fails, keeping later tests from inheriting Korean.
                manager.CurrentLanguage = LANGUAGE_TYPE.ENGLISH;
            }
        }
    }
}
