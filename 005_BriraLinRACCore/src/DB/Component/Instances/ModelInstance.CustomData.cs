using System;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The instance's custom data: its named values and its hidden structure.</summary>
        public CustomDataGroup CustomDataGroup
        {
            get { return new CustomDataGroup(this); }
        }

        /// <summary>The name of the instance's family (null when its element is no family instance).</summary>
        public string Family
        {
            get
            {
                var familyInstance = Instance as BriraLin.RvtWrapper.Core.DB.IFamilyInstance;
                var symbol = familyInstance == null ? null : familyInstance.Symbol;
                return symbol == null || symbol.Family == null ? null : symbol.Family.Name;
            }
        }

        /// <summary>How far the instance is pulled (extruded): its named value PullValue.</summary>
        public double PullValue
        {
            get { return GetNamedNumber("PullValue"); }
        }

        /// <summary>The instance's named value (null inside when it has none).</summary>
        public NamedValue this[string name]
        {
            get { return new NamedValue(GetNamedValue(name)); }
        }
    }

    /// <summary>A named value of an instance.</summary>
    public class NamedValue
    {
        public NamedValue(object value)
        {
            RealValue = value;
        }

        public object RealValue { get; private set; }
    }

    /// <summary>
    /// An instance's custom data: its named values (as text) and the kind of hidden structure it
    /// is (its named value HiddenStructureType, a HiddenStructureType number; none without one).
    /// </summary>
    public class CustomDataGroup
    {
        private readonly ModelInstance _instance;

        public CustomDataGroup(ModelInstance instance)
        {
            _instance = instance;
        }

        public NamedValueDictionary Properties
        {
            get { return new NamedValueDictionary(_instance); }
        }

        public string this[string name]
        {
            get { return Convert.ToString(_instance.GetNamedValue(name)); }
        }

        public bool ContainsHiddenStructure()
        {
            return (HiddenStructureType)(int)_instance.GetNamedNumber("HiddenStructureType") != HiddenStructureType.None;
        }

        public bool ContainsHiddenStructureType(HiddenStructureType type)
        {
            return (HiddenStructureType)(int)_instance.GetNamedNumber("HiddenStructureType") == type;
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>The kinds of hidden structure of a gutter's parts.</summary>
    public enum HiddenStructureType
    {
        None = 0,
        BackRabbet = 1,
        Flange = 2,
        Slot = 3,
        ThroughBracket = 4
    }
}
