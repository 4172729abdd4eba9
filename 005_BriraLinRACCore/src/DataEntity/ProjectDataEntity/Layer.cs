using System;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DataEntity.ProjectDataEntity
{
    public class LayerViewRange
    {
        public string TopClipPlaneLevel { get; set; }
        public string CutPlaneLevel { get; set; }
        public string BottomClipPlaneLevel { get; set; }
        public string ViewDepthPlaneLevel { get; set; }
        public double TopClipPlaneOffset { get; set; }
        public double CutPlaneOffset { get; set; }
        public double BottomClipPlaneOffset { get; set; }
        public double ViewDepthPlaneOffset { get; set; }
        public DisplayStyle ViewDisplayStyle { get; set; }
        public string ViewUnderlay { get; set; }
    }
    /// <summary>
    /// What else a storey is known by: its friendly id (the name its levels and views carry).
    /// </summary>
    public class LayerAdditionalData
    {
        public LayerAdditionalData(string friendlyId)
        {
            FriendlyId = friendlyId ?? string.Empty;
        }

        public string FriendlyId { get; private set; }
    }

    public class Layer
    {
        public Guid Id { get; set; }
        public string RvtId { get; set; }
        public string Name { get; set; }
        /// <summary>The layer's name (the same as Name).</summary>
        public string LayerName { get { return Name; } set { Name = value; } }
        /// <summary>The storey's full name (its name).</summary>
        public string FullName { get { return Name; } }
        /// <summary>The storey's name as shown (its name).</summary>
        public string NameZh { get { return Name; } }
        /// <summary>The storey's name as its levels and plans are named (its name).</summary>
        public string NameEn { get { return Name; } }
        /// <summary>The height of the storey's working plane (its bottom).</summary>
        public double Exposure { get { return Level; } }
        /// <summary>The id of the level the storey stands on (the same as RvtId).</summary>
        public string ReferenceLevelComponentID { get { return RvtId; } set { RvtId = value; } }
        /// <summary>The storey's name (in Chinese: Name) and its name in English.</summary>
        public string InChinese { get { return Name; } set { Name = value; } }
        public string InEnglish { get; set; }
        /// <summary>The storey's bottom elevation (the same as Level).</summary>
        public double ElevationValue { get { return Level; } set { Level = value; } }
        public double Level { get; set; }
        public double Height { get; set; }
        public double Area { get; set; }
        public bool AreaModified { get; set; }
        /// <summary>The building area found for each instance of the storey (by instance id), whose sum is Area.</summary>
        public IDictionary<string, double> BuildingAreaId { get; set; }
        /// <summary>The unit the storey's building area is given in.</summary>
        public string UnitName { get; set; }
        public int ConnectAmount { get; set; }
        public int StandardLayer { get; set; }
        public bool IsBase { get; set; }
        /// <summary>The storey every project starts from (its base storey): the default template's storey.</summary>
        public bool IsDefaultTemplate { get { return IsBase; } }
        /// <summary>What else the storey is known by: its friendly id (its name).</summary>
        public LayerAdditionalData AdditionalData { get { return new LayerAdditionalData(Name); } }
        public string Instruction { get; set; }

        private LayerViewRange viewRange = new LayerViewRange();
        public LayerViewRange ViewRange { get { return viewRange; } }

        /// <summary>
        /// The components standing on the storey (their defines are on it) in the active project model.
        /// </summary>
        public IEnumerable<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> Instances
        {
            get
            {
                var model = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>().ActiveRevitModel;
                return System.Linq.Enumerable.Where(model.ModelComponentManager.GetAllComponentInstances(), i => i.ComponentDefine != null && i.ComponentDefine.LayerId == Id);
            }
        }

        public Layer() { }

        /// <summary>
        /// A layer known by its id and name (the copy-define screen's entries).
        /// </summary>
        public Layer(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// What a screen did with the layer (the copy-define screen marks the layers it copied to).
        /// </summary>
        public ModifyType Type { get; set; }

        public Layer(Layer i)
        {
            // Only Id, Area, Level, IsBase, Name and Instruction are copied; every other property
            // of the new layer keeps its default value.
            this.Id = i.Id;
            this.Area = i.Area;
            this.Level = i.Level;
            this.IsBase = i.IsBase;
            this.Name = i.Name;
            this.Instruction = i.Instruction;
        }

        /// <summary>
        /// Two layers are equal when their Ids match, whatever their other values. This overload
        /// does not override object.Equals, so collections using default equality ignore it. other
        /// must not be null.
        /// </summary>
        public bool Equals(Layer other)
        {
            return this.Id == other.Id ? true : false;
        }

    }
}
