using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Models.Impl;
using PropertyDefinition = BriraLin.RAC.Core.DB.Models.Impl.PropertyDefinition;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    /// <summary>
    /// The purchase-spec properties of lintels and bay windows (type, price type, positions): the
    /// component's own definition of the property, else the adapter's fixed default with its pick
    /// list. This product keeps no values inherited from a parent component and no stock values,
    /// so those look-ups answer null and the adapters take their own branch.
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        /// <summary>Handlers that give a pick list's default entry when its list changes.</summary>
        protected static Func<ComponentDefine, LookUpValue, LookUpValue> ListChanged;

        /// <summary>The name of the assembly that holds this adapter (the pick-list source's assembly).</summary>
        protected string AssemblyName
        {
            get { return GetType().Assembly.GetName().Name; }
        }

        /// <summary>The value this adapter last took from a component.</summary>
        protected ProfessionProperty DefValue { get; private set; }

        /// <summary>The value inherited from the parent component: none in this product (null).</summary>
        protected LookUpValue GetFromPre(ComponentDefine define)
        {
            return null;
        }

        /// <summary>The stock value under the name: none in this product (null).</summary>
        protected LookUpValue GetFromStockValue(string name)
        {
            return null;
        }

        /// <summary>
        /// The component type's property of the name (or code) with its default text; null without
        /// a definition.
        /// </summary>
        protected ProfessionProperty GetCompPropValue(ComponentDefine define, string name)
        {
            PropertyItem item = define == null || ComponentGroupManager == null ? null
                : ComponentGroupManager.GetProperty(define.ComponentType, name)
                  ?? ComponentGroupManager.GetProperties(define.ComponentType).FirstOrDefault(p => p.Code == name);
            return item == null ? null : new ProfessionProperty(item.Code) { Name = item.Name, Text = item.DefaultValue };
        }

        /// <summary>Keeps the value taken from the component as this adapter's default.</summary>
        protected void SetDefValue(ProfessionProperty value)
        {
            DefValue = value;
        }

        /// <summary>Puts the entry into the property.</summary>
        protected static void OnValueListChange(LookUpValue value, PropertyDefinition prop)
        {
            prop.Value = value;
        }

        /// <summary>The text of the entry, for the named property's default; null without one.</summary>
        protected static string GetDefaultValue(ComponentDefine define, LookUpValue value, string name)
        {
            return value == null ? null : value.Text;
        }
    }
}
