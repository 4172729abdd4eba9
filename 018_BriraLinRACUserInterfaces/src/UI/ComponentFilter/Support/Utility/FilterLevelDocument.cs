using BriraLin.RAC.Core.DB.Component.Levels;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The document the filter's levels are made in: a found component's level is the storey its
    /// level parameter names.
    /// </summary>
    public class FilterLevelDocument
    {
        public Level CreateLevel(Level level, string componentTypeName, string levelName)
        {
            return level;
        }
    }
}
