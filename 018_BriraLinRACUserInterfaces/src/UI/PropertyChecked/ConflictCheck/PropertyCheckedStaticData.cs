/*
 * Holds the last saved property check configurations in one static field for the session.
 */
using BriraLin.Services.ConflictCheck;

namespace BriraLin.RAC.ConflictCheck
{
    /// <summary>
    /// The property check configurations last saved.
    /// </summary>
    public static class PropertyCheckedStaticData
    {
        private static PropertyCheckConfigurationCollection _collection = new PropertyCheckConfigurationCollection();

        public static PropertyCheckConfigurationCollection PropertyCheckConfigurationCollection
        {
            get { return _collection; }
            // Null is replaced by an empty collection, so the getter never returns null.
            set { _collection = value ?? new PropertyCheckConfigurationCollection(); }
        }
    }
}
