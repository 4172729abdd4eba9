using System;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>The host window and the document the modelling screens work against.</summary>
    public class ModelContextor
    {
        public IntPtr RevitAppHandle { get; set; }

        public IDocument Document { get; set; }
    }

    /// <summary>A list of definitions a modelling screen offers (its data source).</summary>
    public class DefineController
    {
        private readonly ObservableCollection<ComponentDefine> dataSource = new ObservableCollection<ComponentDefine>();

        public ObservableCollection<ComponentDefine> DataSource
        {
            get { return dataSource; }
        }
    }

    /// <summary>The definition list of the modelling screen open now.</summary>
    public class ModuleManager
    {
        private readonly DefineController defineController = new DefineController();

        public DefineController DefineController
        {
            get { return defineController; }
        }
    }

    /// <summary>The definition lists the modelling screens share: parking, rooms of the finishes, machines.</summary>
    public class CommonManager
    {
        private readonly DefineController parking = new DefineController();
        private readonly DefineController rooms = new DefineController();
        private readonly DefineController machines = new DefineController();

        public DefineController parkingDefine
        {
            get { return parking; }
        }

        public DefineController ZhuangShiFangJianDefine
        {
            get { return rooms; }
        }

        public DefineController MachineDefine
        {
            get { return machines; }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    /// <summary>The kind of a definition as the modelling screens class it.</summary>
    public class DefineCategory
    {
        /// <summary>A fixed connector of the system (its elements are made of the connector family).</summary>
        public bool IsSysFixedConnector { get; set; }
    }
}
