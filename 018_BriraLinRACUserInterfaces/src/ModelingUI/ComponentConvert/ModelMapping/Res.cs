
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping
{
    /// <summary>
    /// The texts the mapping screens read by key from the add-in's string resources; a key the
    /// resources have not reads as an empty text.
    /// </summary>
    public sealed class Res
    {
        private static readonly Res instance = new Res();

        public static Res Instance
        {
            get { return instance; }
        }

        public string GetString(string key)
        {
            return global::BriraLin.RAC.UserInterfaces.Properties.Resources.ResourceManager.GetString(key) ?? string.Empty;
        }
    }
}
