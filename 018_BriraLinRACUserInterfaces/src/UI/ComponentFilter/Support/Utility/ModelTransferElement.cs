using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// What the component filter keeps between its searches: the found instances per mode (slot 0
    /// filter, 1 reselect) and component type, those grouped by level, and the transfer stores the
    /// found elements are handed to.
    /// </summary>
    public static class ModelTransferElement
    {
        static ModelTransferElement()
        {
            ModelResultElements = new List<ComponentResultTable> { new ComponentResultTable(), new ComponentResultTable() };
            LevelResultElements = new List<ComponentResultTable> { new ComponentResultTable(), new ComponentResultTable() };
            ModelTransferDB = new ModelTransferDB();
            LevelComponentInfoDB = new ComponentInfoDB();
            LevelTransferDB = new LevelTransferDB();
        }

        public static IList<ComponentResultTable> ModelResultElements { get; private set; }

        public static IList<ComponentResultTable> LevelResultElements { get; private set; }

        public static ModelTransferDB ModelTransferDB { get; private set; }

        public static ComponentInfoDB LevelComponentInfoDB { get; set; }

        public static LevelTransferDB LevelTransferDB { get; set; }
    }
}
