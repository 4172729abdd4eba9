using System.Globalization;
using System.Resources;

namespace BriraLin.RAC.UserInterfaces.Properties.Langs
{
    /// <summary>
    /// The numbered texts of the language packs. The packs (resources "BriraLin.RAC.UserInterfaces.Properties.Langs.Lang")
    /// are not part of this build, so a number without a text gives the number itself.
    /// </summary>
    public static class Lang
    {
        private static readonly ResourceManager _resources =
            new ResourceManager("BriraLin.RAC.UserInterfaces.Properties.Langs.Lang", typeof(Lang).Assembly);

        public static string Get(int id)
        {
            string key = id.ToString(CultureInfo.InvariantCulture);
            try
            {
                return _resources.GetString(key) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }
}
