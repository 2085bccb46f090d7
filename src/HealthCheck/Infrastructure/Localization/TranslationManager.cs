/*
 * Holds the one shared instance through which the XAML converter reaches the active provider. The
 * provider is assigned from outside through its settable property, and until it is set, keys pass
 * through untranslated.
 */
namespace HealthCheck.Infrastructure.Localization
{
    /// <summary>
    /// 현재 언어와 번역 제공자를 가진 단일 인스턴스. XAML의 localization 변환기가 사용함.
    /// </summary>
    public class TranslationManager
    {
        private static readonly TranslationManager m_instance = new TranslationManager();

        private CommonLib.LANGUAGE_TYPE m_nCurrentLanguage;

        public static TranslationManager Instance
        {
            get { return m_instance; }
        }

        public ITranslationProvider TranslationProvider { get; set; }

        public CommonLib.LANGUAGE_TYPE CurrentLanguage
        {
            get
            {
                return m_nCurrentLanguage;
            }
            set
            {
                // The value is kept here even without a provider, so the getter still reports it.
                m_nCurrentLanguage = value;
                if (TranslationProvider != null)
                {
                    TranslationProvider.SetCurrentLanguage(value);
                }
            }
        }

        public object Translate(string key)
        {
            if (TranslationProvider != null)
            {
                return TranslationProvider.Translate(key);
            }
            // Without a provider the id itself is shown, so a key "Status" displays as "Status".
            return key;
        }
    }
}
