namespace BriraLin.RAC.UserInterfaces.Helpers
{
    /// <summary>
    /// Looks up a text of the user interface by its key in the add-in's string resources.
    /// </summary>
    public static class LanguageResourceHelper
    {
        /// <summary>
        /// A key with no text in the resources comes back as the key itself, so a missing entry
        /// shows up in the message rather than as an empty caption.
        /// </summary>
        public static string GetString(string key)
        {
            string text = Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
            return text ?? key;
        }
    }
}
