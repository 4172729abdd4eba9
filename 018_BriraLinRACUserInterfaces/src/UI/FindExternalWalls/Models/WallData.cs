using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models
{
    /// <summary>
    /// A wall of the storey as the exterior-wall window shows it: its element and component, the
    /// rooms it bounds, and whether it is an exterior wall (judged or set by hand).
    /// </summary>
    public class WallData : NotificationObject
    {
        private bool isExterior;
        private bool manualSet;

        public WallData(Wall wall, ModelInstance component)
        {
            Wall = wall;
            Component = component;
        }

        public Wall Wall { get; private set; }

        public ModelInstance Component { get; private set; }

        public string UniqueId
        {
            get { return Wall.UniqueId; }
        }

        public string Name
        {
            get { return Wall.Name; }
        }

        /// <summary>The rooms of the storey the wall bounds.</summary>
        public int RoomCount { get; set; }

        public bool IsExterior
        {
            get { return isExterior; }
            set { isExterior = value; RaisePropertyChanged(() => IsExterior); }
        }

        /// <summary>The user set IsExterior by hand (the automatic judgement leaves it).</summary>
        public bool ManualSet
        {
            get { return manualSet; }
            set { manualSet = value; RaisePropertyChanged(() => ManualSet); }
        }
    }
}
