using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models
{
    /// <summary>
    /// A level of the document a storey can stand on: its height (elevation) and the element it is.
    /// </summary>
    public class LevelComponent
    {
        public LevelComponent(ILevel level)
        {
            Level = level;
            SourceElementIds = new List<SourceElement> { new SourceElement(level.UniqueId) };
        }

        public ILevel Level { get; private set; }

        public double Height
        {
            get { return Level.Elevation; }
        }

        /// <summary>
        /// The elements of the document the level component stands for: its level.
        /// </summary>
        public IList<SourceElement> SourceElementIds { get; private set; }
    }

    /// <summary>
    /// An element of the document a component stands for, by its unique id.
    /// </summary>
    public class SourceElement
    {
        public SourceElement(string sourceElementId)
        {
            SourceElementId = sourceElementId;
        }

        public string SourceElementId { get; private set; }
    }
}
