/*
 * Holds the outcome of component mapping. A result owns a list of items, and each item carries a
 * selection flag, the source category, family and element names, and the ConstructItem it was
 * matched to. The column-name constants cover those fields. The last four of them match
 * ConstructItem's properties, so one table row can hold a result item together with its matched
 * construct item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping
{
    public class ComponentMappingResult
    {
        /// <summary>
        /// Only the constructor assigns this, so a constructed result never has a null list;
        /// callers fill it by adding items.
        /// </summary>
        public IList<ComponentMappingResultItem> ResultItems { get; private set; }

        public ComponentMappingResult()
        {
            ResultItems = new List<ComponentMappingResultItem>();
        }
    }


    public class ComponentMappingResultItem
    {
        #region 表名与列名

        public const string COLUMN_SELECTED = "SELECTED";
        public const string COLUMN_CATEGORYNAME = "CATEGORYNAME";
        public const string COLUMN_FAMILYNAME = "FAMILYNAME";
        public const string COLUMN_ELEMENTNAME = "ELEMENTNAME";
        public const string COLUMN_ITEMNAME = "ITEMNAME";
        public const string COLUMN_DEFAULTMATCHVALUE = "DEFAULTMATCHVALUE";
        public const string COLUMN_COMPONENTID = "COMPONENTID";
        public const string COLUMN_CONSTRUCTTYPEID = "CONSTRUCTTYPEID";

        #endregion

        public Boolean IsSelected { set; get; }
        public String CategoryName { get; set; }
        public String FamilyName { get; set; }
        public String ElementName { get; set; }
        /// <summary>
        /// Null until a caller assigns it.
        /// </summary>
        public ConstructItem MatchedConstructItem { get; set; }
    }
}
