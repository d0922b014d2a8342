/*
 * Selects which column of the language table supplies text. A single lazily created manager from
 * GetMe holds the current language, Chinese by default, and GetWords reads it on every call, so
 * SetLangType must be called on that shared instance to change results.
 */
using GCGame.Table;

namespace Games.LogicObject
{
    /// <summary>
    /// Values run from 0 for Chinese up to LANGUAGE_MAX at 9.
    /// </summary>
    public enum LanguageType
    {
        LANGUAGE_CHINESE = 0,// 中文
        LANGUAGE_ENGLISH,// 英文
        LANGUAGE_GERMAN ,// 德文	-- 如果有
	    LANGUAGE_FRENCH , // 法文  -- 如果有
	    LANGUAGE_ITALY ,  // 意文  -- 如果有
        LANGUAGE_JAPAN ,  // 日习
        LANGUAGE_KOREAN , // 韩习
        LANGUAGE_TAIWAN ,
        LANGUAGE_OTHER,
	    LANGUAGE_MAX
    };
    public class LanguageManger
    {
        /// <summary>
        /// 语言类型
        /// </summary>
        private LanguageType mLangType;

        private static LanguageManger mInstance = null;

        public void SetLangType(LanguageType type)
        {
            mLangType = type;
        }

        public LanguageType GetLangType()
        {
            return mLangType;
        }

        public LanguageManger()
        { 
            mLangType = LanguageType.LANGUAGE_CHINESE;
        }


        /// <summary>
        /// The instance is created on the first call, with no locking.
        /// </summary>
        public static LanguageManger GetMe()
        {
            if (mInstance == null)
            {
                mInstance = new LanguageManger();
            }
            return mInstance;
        }

        
        /// <summary>
        /// 根据语言ID，返回内容字符串
        /// </summary>
        /// <param name="id">TAB_Language的ID</param>
        /// <returns></returns>
        public static string GetWords(int id)
        { 
            string words = string.Empty;
            // Ids of zero or below return an empty string without a table lookup.
            if(id <= 0)
            {
                return words;
            }
            LanguageType type = LanguageManger.GetMe().GetLangType();
            Tab_Language langTab = TableManager.GetLanguageByID(id);
            if(langTab == null)
            {
                return string.Empty;
            }
            switch (type)
            {
                case LanguageType.LANGUAGE_CHINESE:
                    words = langTab.Chinese;
                    break;
                case LanguageType.LANGUAGE_ENGLISH:
                    words = langTab.English;
                    break;
                // Only Chinese and English have columns here; every other language type, such as
                // LANGUAGE_JAPAN, returns an empty string.
                default:
                    break;
            }
            return words;
        }
    }
}
