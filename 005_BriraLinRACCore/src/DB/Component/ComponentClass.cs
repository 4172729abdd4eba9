/*
 * Holds one component type's settings along with two tables: property items keyed by the text of
 * their id, and show items keyed by number. Property items are read by id with GetProperty. They
 * are merged in with ModifyProperty, which keeps an existing instance and overwrites its fields.
 * GetPropertyShowItems filters the show items by the visibility flag of the requested display and
 * returns them sorted by order index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.CORE.Logic;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component
{
    public class ComponentClass
    {
        private ComponentType typeId;

        private ComponentGroupID groupId;

        private string name;

        private bool enable;

        private string defaultDefName;

        private int imageId;

        private int orderIndex;

        private SysType sysType;

        /// <summary>
        /// Keys are the item id as text, matching what ModifyProperty writes; the table starts
        /// empty and no shown code replaces it.
        /// </summary>
        private IDictionary<string, PropertyItem> properties = new Dictionary<string, PropertyItem>();        

        private IDictionary<int, PropertyShowItem> showProperties = new Dictionary<int, PropertyShowItem>();

        public ComponentType TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }

        public ComponentGroupID GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        public string DefaultDefName
        {
            get { return defaultDefName; }
            set { defaultDefName = value; }
        }

        public int ImageId
        {
            get { return imageId; }
            set { imageId = value; }
        }

        public int OrderIndex
        {
            get { return orderIndex; }
            set { orderIndex = value; }
        }

        public SysType SysType
        {
            get{return sysType;}
            set{sysType=value;}
        }

        /// <summary>
        /// Exposes the live table itself, so callers can add or remove entries directly without
        /// going through ModifyProperty.
        /// </summary>
        public IDictionary<string, PropertyItem> Properties
        {
            get { return properties; }
            private set { properties = value; }
        }

        /// <summary>
        /// The types this type takes properties from, nearest first; null for none.
        /// </summary>
        public IList<ComponentType> BaseTypes { get; set; }

        public IDictionary<int, PropertyShowItem> ShowProperties
        {
            get { return showProperties; }
            private set { showProperties = value; }
        }

        public ComponentClass()
        {
        }

        /// <summary>
        /// The class's code among the component types of its standard.
        /// </summary>
        public string ComponentTypeCode { get; set; }

        /// <summary>
        /// The expression of the class's component define: its parameter code in braces first ("{code}...").
        /// </summary>
        public string StrComponentDefineExpr { get; set; }

        /// <summary>
        /// Returns null for an id that is not in the table rather than throwing; a null id still
        /// throws from the dictionary lookup.
        /// </summary>
        public PropertyItem GetProperty(string id)
        {
            PropertyItem property;
            if (this.properties.TryGetValue(id, out property))
            {
                return property;
            }
            return null;
        }

        /// <summary>
        /// Copies fields onto the stored item instead of replacing it, so other holders of that
        /// instance see the change; an id not present yet is added (this is how the configuration
        /// database's properties come onto the class).
        /// </summary>
        public void ModifyProperty(PropertyItem item)
        {
            PropertyItem curItem;
            // An unknown id stores the caller's own instance, so later changes the caller makes to
            // that object show through this class.
            if (!this.properties.TryGetValue(item.Id.ToString(), out curItem))
            {
                this.Properties[item.Id.ToString()] = item;
            }
            else
            {
                // Only these six fields are copied over; any other field of the stored item keeps
                // its old value.
                curItem.Name = item.Name;
                curItem.DefaultValue = item.DefaultValue;
                //对view可见
                curItem.Visiable = item.Visiable;
                //对applicationbrowser可见
                curItem.VisiableApBrowser = item.VisiableApBrowser;
                curItem.OrderIndex = item.OrderIndex;
                curItem.PropertyType = item.PropertyType;
                this.Properties[item.Id.ToString()] = curItem;
            }
        }

        public IList<PropertyShowItem> GetPropertyShowItems(string type)
        {
            // A type value other than APPBROWSER or VIEWDETAIL matches no item, so both this query
            // and the fallback return an empty list.
            var querys = from proItem in showProperties.Values
                         where ((type==PropertyShow.APPBROWSER&&proItem.VisiableApBrowser)||(type==PropertyShow.VIEWDETAIL&&proItem.Visiable))
                                &&(proItem.PropertyType == PropertyShow.ANYTYPE ||
                                proItem.PropertyType == PropertyShow.PURETYPE)
                         orderby proItem.OrderIndex
                         select proItem;             
            IList<PropertyShowItem> ob = querys.ToList();
            // Items with no property type are only a fallback. If one visible item is ANYTYPE and
            // three have a null type, only that one is returned. If none is ANYTYPE or PURETYPE,
            // the three null-typed items come back sorted by order index.
            if (ob.Count <= 0 || ob == null)
            {

                var queryes = from proItem in showProperties.Values
                              where ((type == PropertyShow.APPBROWSER && proItem.VisiableApBrowser) || (type == PropertyShow.VIEWDETAIL && proItem.Visiable))
                                       && proItem.PropertyType == null
                              orderby proItem.OrderIndex
                              select proItem;
                return queryes.ToList(); 
            }
            return ob;
        }
    }
}
