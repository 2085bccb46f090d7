/*
 * Answers translation calls by handing each one to the Language instance, keeping no state of its
 * own.
 */
using System.Collections.Generic;
using CommonLib;

namespace HealthCheck.Infrastructure.Localization
{
    /// <summary>
    /// CommonLib.Language의 문자열 테이블로 번역함.
    /// </summary>
    public class SSMTranslationProvider : ITranslationProvider
    {
        public IEnumerable<LANGUAGE_TYPE> Languages
        {
            get { return Language.GetInstance().Languages; }
        }

        public object Translate(string key)
        {
            return Language.GetInstance().GetText(key);
        }

        /// <summary>
        /// Error-code keys go through the same GetText lookup as ordinary text keys.
        /// </summary>
        public object TranslateErrCode(string key)
        {
            return Language.GetInstance().GetText(key);
        }

        public void SetCurrentLanguage(LANGUAGE_TYPE lang)
        {
            Language.GetInstance().CurrentLanguage = lang;
        }
    }
}
