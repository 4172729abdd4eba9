using BriraLin.RAC.ConflictCheck;

namespace BriraLin.Services.ConflictCheck
{
    /// <summary>
    /// The property check configurations of the session: the property pane saves them, its grid reads
    /// each property's description from them.
    /// </summary>
    public class CheckConfigurationFacade
    {
        private static readonly CheckConfigurationFacade _instance = new CheckConfigurationFacade();

        private CheckConfigurationFacade()
        {
        }

        public static CheckConfigurationFacade Instance
        {
            get { return _instance; }
        }

        public PropertyCheckConfigurationCollection CreatePropertyCheckConfigurationCollection()
        {
            return new PropertyCheckConfigurationCollection();
        }

        /// <summary>
        /// The saved configurations become these.
        /// </summary>
        public void UpdatePropertyCheckConfigurations(PropertyCheckConfigurationCollection collection)
        {
            PropertyCheckedStaticData.PropertyCheckConfigurationCollection = collection;
        }
    }
}
