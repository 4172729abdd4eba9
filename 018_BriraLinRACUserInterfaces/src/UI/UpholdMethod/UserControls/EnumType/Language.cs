using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.EnumType
{
    /// <summary>
    /// The texts of the method item controls in the language of the screens.
    /// </summary>
    public class Language
    {
        private static readonly Language _languageCulture = new Language();

        private readonly IDictionary<LanguageKeyEnum, string> _texts = new Dictionary<LanguageKeyEnum, string>
        {
            { LanguageKeyEnum.hint, "提示" },
            // {0}: the number of the item to delete.
            { LanguageKeyEnum.del_method_tips, "确定要删除做法项\"{0}\"吗？" },
        };

        public static Language LanguageCulture
        {
            get { return _languageCulture; }
        }

        public string GetLanguageText(LanguageKeyEnum key)
        {
            return _texts[key];
        }
    }
}
