using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    /// <summary>The kinds of wall and slab whose type properties the slab adapters ask for.</summary>
    public enum GGType : long
    {
        Qiangance = 0,
        JianLiQiang = 1,
        BanJianLiQiang = 2,
        BanLouChengWuDing = 3,
        LouChengBanWuDingBan = 4,
        DanXiang = 5,
        ShuangXiang = 6,
    }

    /// <summary>
    /// The type properties an adapter offers, by kind: an entry stored for a kind, else the
    /// property this adapter is exported for as the component definitions give it (with its
    /// default text). A kind with neither throws KeyNotFoundException, as a dictionary does.
    /// </summary>
    public class TypePropDictionary
    {
        private readonly Dictionary<long, object> _stored = new Dictionary<long, object>();
        private readonly Func<ProfessionProperty> _defined;

        public TypePropDictionary(Func<ProfessionProperty> defined)
        {
            _defined = defined;
        }

        public object this[long kind]
        {
            get
            {
                object value;
                if (_stored.TryGetValue(kind, out value))
                {
                    return value;
                }
                ProfessionProperty property = _defined();
                if (property == null)
                {
                    throw new KeyNotFoundException(kind.ToString());
                }
                return property;
            }
            set { _stored[kind] = value; }
        }

        public void Clear()
        {
            _stored.Clear();
        }
    }

    /// <summary>The holder of an adapter's type-property dictionary.</summary>
    public class TypePropControl
    {
        public TypePropControl(Func<ProfessionProperty> defined)
        {
            _typePropDictionary = new TypePropDictionary(defined);
        }

        public readonly TypePropDictionary _typePropDictionary;
    }

    public abstract partial class BasePropAdapter
    {
        private TypePropControl _control;

        /// <summary>This adapter's type properties by kind.</summary>
        protected TypePropControl control
        {
            get { return _control ?? (_control = new TypePropControl(DefinedProperty)); }
        }

        /// <summary>The property this adapter is exported for, with its default text; null without a definition.</summary>
        private ProfessionProperty DefinedProperty()
        {
            ComponentExportAttribute key = (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute));
            PropertyItem item = key == null || ComponentGroupManager == null ? null : ComponentGroupManager.GetProperty(key.ComponentType, key.Code);
            return item == null ? null : new ProfessionProperty(item.Code) { Name = item.Name, Text = item.DefaultValue };
        }
    }
}
