using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public enum CalculateDetailStatus
    {
        CalculateFailed = 0,
        CalculateSuccessful = 1
    }

    /// <summary>A solid of a component's geometry, as a model item of its calculation.</summary>
    public class GeometryWrapper
    {
        public GeometryWrapper(ISolid solid)
        {
            Solid = solid;
        }

        public ISolid Solid { get; private set; }
    }

    /// <summary>The detail of a component's calculation: its model items (solids), its volume (mm³) and whether it worked.</summary>
    public class CalcDetail
    {
        public CalcDetail(IList<object> modelItems, double volume)
        {
            ModelItems = modelItems;
            Volume = volume;
            Status = modelItems.Count > 0 ? CalculateDetailStatus.CalculateSuccessful : CalculateDetailStatus.CalculateFailed;
        }

        public IList<object> ModelItems { get; private set; }
        public double Volume { get; set; }
        public CalculateDetailStatus Status { get; set; }
    }

    public partial class ModelInstance
    {
        private const double CubicMmPerCubicFoot = 304.8 * 304.8 * 304.8;
        private CalcDetail _calcDetail;

        /// <summary>The calculation detail of the instance: as set, else its element's solid and volume.</summary>
        public CalcDetail CalcDetail
        {
            get
            {
                if (_calcDetail != null)
                {
                    return _calcDetail;
                }
                var solid = Solid;
                return solid == null
                    ? new CalcDetail(new List<object>(), 0.0)
                    : new CalcDetail(new List<object> { new GeometryWrapper(solid) }, solid.Volume * CubicMmPerCubicFoot);
            }
            set { _calcDetail = value; }
        }

        /// <summary>The type of the instance.</summary>
        public ComponentType InstanceType
        {
            get { return ComponentType; }
        }

        /// <summary>Whether the instance is an opening: a door, a window, a wall or slab hole.</summary>
        public bool IsOpening
        {
            get { return ComponentType == ComponentType.Men || ComponentType == ComponentType.Chuang || ComponentType == ComponentType.QiangDong || ComponentType == ComponentType.BanDong; }
        }

        /// <summary>Whether the instance is a fitting: an element hosted by another that is no opening.</summary>
        public bool IsInstallation
        {
            get
            {
                var familyInstance = Instance as IFamilyInstance;
                return !IsOpening && familyInstance != null && familyInstance.Host != null;
            }
        }

        /// <summary>Whether the instance is a pipe, duct or cable run.</summary>
        public bool IsMEPComponent
        {
            get { return Instance is IMEPCurve; }
        }

        /// <summary>Whether the instance is a building component: an element of its own that is no opening, fitting or MEP run.</summary>
        public bool IsComponent
        {
            get { return Instance != null && !IsOpening && !IsInstallation && !IsMEPComponent; }
        }
    }
}
