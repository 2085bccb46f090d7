/*
 * Lists the available languages, switches the current one, and looks up translations for text keys
 * and error-code keys.
 */
using System.Collections.Generic;

namespace HealthCheck.Infrastructure.Localization
{
    public interface ITranslationProvider
    {
        IEnumerable<CommonLib.LANGUAGE_TYPE> Languages { get; }

        object Translate(string key);

        object TranslateErrCode(string key);

        void SetCurrentLanguage(CommonLib.LANGUAGE_TYPE lang);
    }
}
