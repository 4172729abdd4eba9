/*
 * Builds the lists an expression editor shows for a component type and name: property rows from
 * the property-group mapping, combination items, system fields and GetZhuangJiDatas fields read
 * from database datasets, a middle-code map, and nodes from a rule table. The managers are filled
 * by MEF imports on a non-shared part, while dataset reads go through
 * ServiceManager.ExDatabaseService. Mapping entries become PropertyData through the same UI-type
 * switch in GetPropertyDatas and GetCombineItems. Dataset rows are narrowed with a DataView,
 * copied into a fresh DataSet and mapped row by row. GetTreeNode first builds nodes from the named
 * rule table, then fills each node's Source from its rule's quantities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Data;
using BriraLin.RAC.Core.Core.IO;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService
{
    /// <summary>
    /// 这个类用来获取artix以及hexon中的各种数据
    /// </summary>
    [Export(typeof(IExpressionDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ExpressionDataService : IExpressionDataService
    {
        #region Properties

        /// <summary>
        /// Set by MEF composition after construction; GetDetailDatas resolves tables by key and
        /// GetMiddleTree resolves them by name through it.
        /// </summary>
        [Import]
        public IRuleManager CalRuleManage { get; private set; }
        [Import]
        public IComponentGroupManager GroupManager { get; private set; }
        /// <summary>
        /// Supplies the category dictionaries whose values fill the choices of ComboBox entries.
        /// </summary>
        [Import]
        public IProjInfoManager ProjInfoManager { get; private set; }
        /// <summary>
        /// Supplies the mapping list for a type and name, and turns a parent ID into a property
        /// group name.
        /// </summary>
        [Import]
        public IPropertyGroupManager PropertyGroupManager { get; private set; }
        [Import]
        public IRevitModelManager RMDataManage { get; private set; }
        #endregion

        #region 初始化数据

        /// <summary>
        /// 获取组合数据
        /// </summary>
        public IList<PropertyData> GetCombineDatas(ComponentType type, string name, bool stayMid)
        {
            // Each combination item is converted back to PropertyData, so the result has the same
            // entries as GetCombineItems, after its duplicate-ID and stayMid filtering, and in
            // mapping order.
            IList<QuantitiesCombinationItem> quantitiesCombinations = GetCombineItems(type, name, stayMid);
            List<PropertyData> retList = quantitiesCombinations.Select(item => item.ConvertTo<PropertyData>()).ToList();

            return retList;
        }

        /// <summary>
        /// 获取组件属性数据
        /// </summary>
        public IList<PropertyData> GetPropertyDatas(ComponentType type, string name, bool stayMid, bool isQuantityTable = false)
        {
            // Unlike GetCombineItems, entries here are not deduplicated by ID and stayMid has no
            // effect, but SubID is set from the meta set key.
            List<PropertyData> retList = new List<PropertyData>();
            // 获取映射数据
            var mapping = PropertyGroupManager.GetMappingList(type, name, EnumUIType.Null);
            // 构造属性数据
            foreach (var item in mapping)
            {
                // Base values come from the mapped meta field; the switch below then overrides the
                // type, the group and the type strings for each UI type.
                var field = item.MetaField;
                var pd = new PropertyData
                {
                    SubID = item.MetaSet.Key,
                    PropertyType = field.Type,
                    MiddleCode = field.Code,
                    Caption = item.Caption,
                    ID = field.Key,
                    Name = field.Name,
                    ViewMode = field.ViewMode,
                    PropertyGroup = EnumPropertyGroup.Null,
                    PropertyGroupSub = PropertyGroupManager.GetPropertyGroupNameByKey((PropertyGroupID)(ulong)field.ParentID),
                    HasDetail = true,
                    DetailItems = new List<string>(),
                    Photo = field.IMAGEURL,
                    IsFromProject = true,
                    EConverter = null,
                    IsAutoGenerate = false,
                    FNConverter = null,
                    Watermark = field.WaterMark,
                    EditMask = field.EditMask,
                    BindingString = field.DBField,
                };

                // UI types not listed here keep the base values from the initializer, so
                // PropertyGroup stays Null.
                switch (item.UIOptions.UIType)
                {
                    case EnumUIType.TextBox:
                        pd.PropertyType = EnumPropertyType.Default;
                        pd.PropertyGroup = EnumPropertyGroup.Null;
                        break;

                    // UIDataSource holds a property type name here, and it is parsed into the type
                    // enum.
                    case EnumUIType.SuppressiveTextBox:
                        pd.PropertyTypeString = item.UIOptions.UIDataSource;
                        pd.PropertyType = PropertyItem.PropertyTypeNameToEnum(item.UIOptions.UIDataSource);
                        pd.PropertyGroup = EnumPropertyGroup.Null;
                        break;

                    // For choose windows and paths, UIDataSource serves both as a type name and,
                    // read as an int, as the property group; a source of "3" would give
                    // PropertyGroup (EnumPropertyGroup)3.
                    case EnumUIType.ChooseWindow:
                    case EnumUIType.ChoosePath:
                        pd.PropertyTypeString = item.UIOptions.UIDataSource;
                        pd.PropertyTypeTemp = item.UIOptions.UIDataSource;
                        pd.PropertyType = PropertyItem.PropertyTypeNameToEnum(item.UIOptions.UIDataSource);
                        pd.PropertyGroupTypeString = FunctionKeyEnum.CommonComp_PropertySet_WindowPropertyGroup.ToString();
                        pd.PropertyGroup = (EnumPropertyGroup)item.UIOptions.UIDataSource.ConvertTo<int>();
                        break;

                    // Only the group changes here, and PropertyType keeps the meta field's type.
                    case EnumUIType.ChoosePropertyGroup:
                        pd.PropertyGroupTypeString = FunctionKeyEnum.CommonComp_PropertySet_WindowPropertyGroup.ToString();
                        pd.PropertyGroup = (EnumPropertyGroup)item.UIOptions.UIDataSource.ConvertTo<int>();
                        break;

                    // UIDataSource is a category code; the project info dictionary for that code
                    // supplies the choice values in enumeration order, and the type string is
                    // forced to String.
                    case EnumUIType.ComboBox:
                        pd.PropertyGroupTypeString = item.UIOptions.UIDataSource;
                        pd.PropertyTypeString = "String";
                        pd.PropertyGroup = EnumPropertyGroup.ProjInfo;
                        var dic = ProjInfoManager.GetDicByCategoryCode(item.UIOptions.UIDataSource);
                        foreach (var dicObj in dic)
                        {
                            // DetailItems starts as an empty list in the initializer above, so the
                            // values are added to it directly.
                            pd.DetailItems.Add(dicObj.Value);
                         }
                        break;

                    case EnumUIType.UneditableTextBox:
                        pd.PropertyGroup = EnumPropertyGroup.Null;
                        break;
                }

                // The original entry is added before any copy, so a report copy never replaces it.
                retList.Add(pd);

                // 复制一份部分特殊属性，用于报表属性中文名翻译
                if (isQuantityTable && (pd.ID == (int)RuleFieldKeys.MiddleCode ||
                    pd.ID == (int)RuleFieldKeys.MiddleName || pd.ID == (int)RuleFieldKeys.UnitSecondLevel ||
                    pd.ID == (int)RuleFieldKeys.Unit))
                {
                    // For quantity tables the middle code, middle name, second-level unit and unit
                    // fields get a converted copy whose caption has "_报表翻译" appended, so caption X
                    // also yields X_报表翻译 and each of these fields appears twice.
                    var pdNew = pd.ConvertTo<PropertyData>();
                    pdNew.Caption = String.Format("{0}_报表翻译", pd.Caption);
                    retList.Add(pdNew);
                }
            }

            //排序
            IComparer<PropertyData> iC = new PropertyDataComparer();
            // Sorting runs after the copies are appended, so final positions come from
            // PropertyDataComparer, not from insertion order.
            retList.Sort(iC);

            return retList;

        }

        /// <summary>
        /// 获取属性树数据
        /// </summary>
        public ListCollectionView GetPropertyTreeData(ComponentType type, string name)
        {
            // The union dataset for the type and name is converted to a PropertyTree and
            // post-processed by HandlerValueTeb; the view is then built over it through an IList
            // cast.
            var result = ServiceManager.ExDatabaseService.GetUnion(type, name).ConvertFrom<PropertyTree>();
            result.HandlerValueTeb();
            return new ListCollectionView((IList)result);
        }

        /// <summary>
        /// 获取内侧树数据
        /// </summary>
        public IList<MiddleTreeNode> GetTreeNode(ComponentType type, string name)
        {
            // Nodes are all built before any Source is assigned, so SetSource finds CurrentRule
            // already set on every node.
            List<MiddleTreeNode> retList = new List<MiddleTreeNode>();

            //1 先获取树数据
            var list = GetMiddleTree(type, name);
            retList.AddRange(list);

            //2 替换选择窗口数据
            foreach (var n in retList)
            {
                // GetMiddleTree stores each rule as a QuantityRuleItem, so this cast gives back
                // the node's own rule.
                var item = n.CurrentRule as QuantityRuleItem;
                SetSource(item, n);
            }

            return retList;
        }

        /// <summary>
        /// 赋值详细数据
        /// </summary>
        private void SetSource(QuantityRuleItem item, MiddleTreeNode node)
        {
            // A From rule with no first source parameter shows the quantities of the rule it
            // points to, one step down only; every other rule shows its own quantities.
            if (item.OperationTypeKey == (ulong)RuleOperationType.From && item.SourceParameterOne == null)
            {
                var from = item as FromQuantityRuleItem;
                var middle = from.GetTargetQuantityRuleItem(item.Table);
                node.Source = GetDetailDatas(middle);
            }
            else
                node.Source = GetDetailDatas(item);
        }

        /// <summary>
        /// 根据规则详细获取对应的值
        /// </summary>
        private IList<PropertyData> GetDetailDatas(QuantityRuleItem item)
        {
            // A null rule gives a null Source rather than an empty list.
            if (item == null)
                return null;

            // Quantities are computed against the table found by the rule's TableKey; each one
            // becomes a row with the material name as caption, the description as code, the
            // formula, the image and the output unit as type.
            var list = item.GetQuantities(CalRuleManage.GetTableByKey(item.TableKey));
            var result = new List<PropertyData>();
            foreach (var virtualQuantityItem in list)
            {
                PropertyData temp = new PropertyData
                {
                    Caption = virtualQuantityItem.MaterialName,
                    MiddleCode = virtualQuantityItem.Description,
                    AlgoFormula = virtualQuantityItem.AlgoFormula,
                    Photo = virtualQuantityItem.ImageURL,
                    PropertyType = virtualQuantityItem.OutputUnit
                };
                result.Add(temp);
            }
            return result;
        }

        /// <summary>
        /// 通过类型和组名获取系统数据
        /// </summary>
        public IList<PropertyData> GetSystemDatas(bool isPipe = false)
        {
            // Pipe mode reads family-document fields and keeps three sub-group IDs; otherwise
            // project-document fields are read with two sub-group IDs removed.
            DataSet ds;
            if (isPipe)
            {
                ds = ServiceManager.ExDatabaseService.SelectByWhereString(DocumentType.Family, string.Empty, string.Empty);
                //过滤出来管道的字段
                var view = new DataView(ds.Tables[0]);
                // The enum values are cast to ulong and written as numbers, so the filter compares
                // FileInternaID numerically with each key.
                view.RowFilter = String.Format("FileInternaID={0} or FileInternaID={1} or FileInternaID={2}", (ulong)ServerSubGroupKeys.FamilySingle_海德瑞斯管道系统, (ulong)ServerSubGroupKeys.FamilySingle_GCL管道系统, (ulong)ServerSubGroupKeys.FamilySingle_生成管道系统);
                // Replacing ds with a new DataSet that holds only the filtered copy makes the
                // ds.Tables[0] read below see just the kept rows.
                ds = new DataSet();
                ds.Tables.Add(view.ToTable());

            }
            else
            {
                ds = ServiceManager.ExDatabaseService.SelectByWhereString(DocumentType.Project, string.Empty, string.Empty);
                //过滤掉内侧的字段
                var view = new DataView(ds.Tables[0]);
                // Here the two IDs are excluded with "and", so a row is kept only if it matches
                // neither of them.
                view.RowFilter = String.Format("FileInternaID<>{0} and FileInternaID<>{1}", (ulong)ServerSubGroupKeys.ProjectSingle_HeXon模型内部存储, (ulong)ServerSubGroupKeys.ProjectSingle_Artix工程量计算);
                ds = new DataSet();
                ds.Tables.Add(view.ToTable());
            }

            var items = ds.Tables[0].Rows;
            List<PropertyData> retList = new List<PropertyData>();
            foreach (DataRow row in items)
            {
                PropertyData pd = new PropertyData();
                pd.Caption = row["ShowName"] as string;
                pd.MiddleCode = row["PropertyName"] as string;
                // Unboxing to ulong works only when the GroupInternaID cell holds a UInt64; any
                // other cell type throws InvalidCastException.
                pd.SubID = (ulong)row["GroupInternaID"];
                pd.SubName = row["GroupName"] as string;
                // SheetType is checked only when the cell is a byte; family, project and setting
                // types each add their own converter, and any other value leaves EConverter null.
                if (row["SheetType"] is byte)
                {
                    byte docType = (byte)row["SheetType"];
                    if (docType == (byte)DocumentType.Family)
                    {
                        pd.EConverter += CalculaterTool.ConvertersFamily;
                    }
                    else if (docType == (byte)DocumentType.Project)
                        pd.EConverter += CalculaterTool.ConvertersProject;
                    else if (docType == (byte)DocumentType.Setting)
                        pd.EConverter += CalculaterTool.ConvertersSetting;
                }
                pd.PropertyType = PropertyItem.PropertyTypeNameToEnum((string)row["FieldValueType"]);
                // A field counts as read-only when its property name is a key in ColumnsReadonly.
                pd.IsReadOnly = SystemGroupFormat.ColumnsReadonly.ContainsKey((string)row["PropertyName"]);

                pd.PropertyGroupTypeString = (string)row["EditMask"];

                // A row with a nonzero group ID uses its own group name; a zero ID falls back to a
                // lookup by ParentID.
                pd.PropertyGroupSub = pd.SubID != 0 ? pd.SubName : PropertyGroupManager.GetPropertyGroupNameByKey((PropertyGroupID)pd.ParentID);

                retList.Add(pd);
            }
            IComparer<PropertyData> iC = new PropertyDataComparer();
            retList.Sort(iC);
            return retList;
        }

        /// <summary>
        /// 赋值英文codeMap
        /// </summary>
        public IDictionary<string, string> GetAllMiddleCode(ComponentType type)
        {
            // The combination table name for the type is put into ExpressionGroupFormat to choose
            // the project group to read.
            string name = QuantitiesCombinationItem.CombinationTableName(type);
            var ds = ServiceManager.ExDatabaseService.SelectByGroupName(DocumentType.Project, string.Format(SystemGroupFormat.ExpressionGroupFormat, name));
            // Column 2 of each row becomes the key and column 3 the value; a repeated column-2
            // value makes ToDictionary throw ArgumentException.
            return ds.Tables[0].Rows.Cast<DataRow>().ToDictionary(row => (string)row[2], row => (string)row[3]);
        }

        /// <summary>
        /// 获取组装数据
        /// </summary>
        public IList<PropertyData> GetZhuangJiDatas(ComponentType type, string name)
        {
            // Names that contain Floor or Structural Foundation call GetUnion with false as a
            // third argument; all other names use the two-argument call.
            var ds = name.Contains("Floor") || name.Contains("Structural Foundation") ?
                ServiceManager.ExDatabaseService.GetUnion(type, name, false) : ServiceManager.ExDatabaseService.GetUnion(type, name);

            // AcceptChanges commits pending row changes in the dataset before its rows are read.
            ds.AcceptChanges();
            var items = ds.Tables[0].Rows;
            List<PropertyData> retList = new List<PropertyData>();
            foreach (DataRow row in items)
            {
                PropertyData pd = new PropertyData();
                pd.Caption = row["ShowName"] as string;
                pd.MiddleCode = row["PropertyName"] as string;
                // Rows whose property name equals ZAOJIA are skipped before their other columns
                // are read, so those casts never run for them.
                if (pd.MiddleCode == (string)ServerFieldKeys.ZAOJIA)
                    continue;
                pd.SubID = (ulong)row["GroupInternaID"];
                pd.SubName = row["GroupName"] as string;
                pd.PropertyType = PropertyItem.PropertyTypeNameToEnum((string)row["FieldValueType"]);
                // Unlike GetSystemDatas, SheetType is unboxed directly here, so every row that is
                // not skipped must hold a byte in it.
                byte docType = (byte)row["SheetType"];
                if (docType == (byte)DocumentType.Family)
                {
                    pd.EConverter += CalculaterTool.ConvertersFamily;
                }
                else if (docType == (byte)DocumentType.Project)
                    pd.EConverter += CalculaterTool.ConvertersProject;
                else if (docType == (byte)DocumentType.Setting)
                    pd.EConverter += CalculaterTool.ConvertersSetting;

                // A nonzero group ID takes the row's group name; zero falls back to a lookup by
                // ParentID, as in GetSystemDatas.
                pd.PropertyGroupSub = pd.SubID != 0 ? pd.SubName : PropertyGroupManager.GetPropertyGroupNameByKey((PropertyGroupID)pd.ParentID);
                retList.Add(pd);
            }
            IComparer<PropertyData> iC = new PropertyDataComparer();
            retList.Sort(iC);
            return retList;

        }

        /// <summary>
        /// 获取所有的定额子目
        /// </summary>
        public IList<string> GetAllDedCodes(ComponentType type, string name)
        {
            //获取union表中的所有数据
            var ds = name.Contains("Floor") || name.Contains("Structural Foundation") ?
                ServiceManager.ExDatabaseService.GetUnion(type, name, false) : ServiceManager.ExDatabaseService.GetUnion(type, name);

            // The union is read the same way as in GetZhuangJiDatas, including the Floor and
            // Structural Foundation case.
            ds.AcceptChanges();
            //筛选出来定额子目字段
            var dv = new DataView(ds.Tables[0]);
            // Keeps only the rows whose PropertyName equals BIANHAO; the key goes inside single
            // quotes because the filter compares strings.
            dv.RowFilter = String.Format("PropertyName='{0}'", (string)ServerFieldKeys.BIANHAO);
            // Returns the ShowName of each matching row in view order, with duplicates kept.
            return (from DataRowView item in dv select item.Row["ShowName"] as string).ToList();
        }

        #endregion

        #region 属性/类实现

        /// <summary>
        /// 获取组合数据
        /// </summary>
        private IList<QuantitiesCombinationItem> GetCombineItems(ComponentType type, string name, bool stayMid)
        {
            // Builds the same entries as GetPropertyDatas, but without SubID and report copies,
            // and with the window group type string written as a literal.
            List<PropertyData> retList = new List<PropertyData>();
            // 获取映射数据
            var mapping = PropertyGroupManager.GetMappingList(type, name, EnumUIType.Null);
            // 构造属性数据
            foreach (var item in mapping)
            {
                var field = item.MetaField;
                var pd = new PropertyData
                {
                    PropertyType = field.Type,
                    MiddleCode = field.Code,
                    Caption = item.Caption,
                    ID = field.Key,
                    Name = field.Name,
                    ViewMode = field.ViewMode,
                    PropertyGroup = EnumPropertyGroup.Null,
                    PropertyGroupSub = PropertyGroupManager.GetPropertyGroupNameByKey((PropertyGroupID)(ulong)field.ParentID),
                    HasDetail = true,
                    DetailItems = new List<string>(),
                    Photo = field.IMAGEURL,
                    IsFromProject = true,
                    EConverter = null,
                    IsAutoGenerate = false,
                    FNConverter = null,
                    Watermark = field.WaterMark,
                    EditMask = field.EditMask,
                    BindingString = field.DBField,
                };

                switch (item.UIOptions.UIType)
                {
                    case EnumUIType.TextBox:
                        pd.PropertyType = EnumPropertyType.Default;
                        pd.PropertyGroup = EnumPropertyGroup.Null;
                        break;

                    case EnumUIType.SuppressiveTextBox:
                        pd.PropertyTypeString = item.UIOptions.UIDataSource;
                        pd.PropertyType = BriraLin.RAC.Core.DB.Property.PropertyItem.PropertyTypeNameToEnum(item.UIOptions.UIDataSource);
                        pd.PropertyGroup = EnumPropertyGroup.Null;
                        break;

                    case EnumUIType.ChooseWindow:
                    case EnumUIType.ChoosePath:
                        pd.PropertyTypeString = item.UIOptions.UIDataSource;
                        pd.PropertyTypeTemp = item.UIOptions.UIDataSource;
                        pd.PropertyType = PropertyItem.PropertyTypeNameToEnum(item.UIOptions.UIDataSource);
                        pd.PropertyGroupTypeString = "CommonComp.PropertySet.WindowPropertyGroup";
                        pd.PropertyGroup = (EnumPropertyGroup)item.UIOptions.UIDataSource.ConvertTo<int>();
                        break;

                    case EnumUIType.ChoosePropertyGroup:
                        pd.PropertyGroupTypeString = "CommonComp.PropertySet.WindowPropertyGroup";
                        pd.PropertyGroup = (EnumPropertyGroup)item.UIOptions.UIDataSource.ConvertTo<int>();
                        break;

                    case EnumUIType.ComboBox:
                        pd.PropertyGroupTypeString = item.UIOptions.UIDataSource;
                        pd.PropertyTypeString = "String";
                        pd.PropertyGroup = EnumPropertyGroup.ProjInfo;
                        var dic = ProjInfoManager.GetDicByCategoryCode(item.UIOptions.UIDataSource);
                        foreach (var dicObj in dic)
                        {
                            pd.DetailItems.Add(dicObj.Value);
                        }
                        break;

                    case EnumUIType.UneditableTextBox:
                        pd.PropertyGroup = EnumPropertyGroup.Null;
                        break;
                }

                // Only the first entry for each ID is kept; a later mapping with the same ID is
                // dropped, and each check scans the whole list so far.
                if (retList.All(n => n.ID != pd.ID))
                    retList.Add(pd);
            }

            // Without stayMid the middle code, middle name and material fields are removed; with
            // it they stay in the list.
            if (!stayMid)
            {
                retList = retList.Where(n => n.ID != (int)RuleFieldKeys.MiddleCode &&
                                             n.ID != (int)RuleFieldKeys.MiddleName &&
                                             n.ID != (int)RuleFieldKeys.Material).ToList();
            }

            // The remaining entries are converted to QuantitiesCombinationItem in mapping order,
            // without sorting.
            return retList.Select(n => n.ConvertTo<QuantitiesCombinationItem>()).ToList();
        }

        #endregion

        #region 左侧树计算

        /// <summary>
        /// 根据菜单名称获取子Map对应名字
        /// </summary>
        private IList<MiddleTreeNode> GetMiddleTree(ComponentType type, string name)
        {
            //1 找到表
            var table = CalRuleManage.GetTableByName(name);
            //2 找到子树
            var list = table.Root.Children;
            //3 排序
            list.Sort((a, b) => a.CurIndex.CompareTo(b.CurIndex));

            // The root children were sorted by CurIndex above, so the nodes come out in that
            // order.
            List<MiddleTreeNode> retList = new List<MiddleTreeNode>();

            foreach (var item in list)
            {
                // A child whose name is not a key in SystemLeftClassNameCodeDictionary gets no
                // node.
                if (!SystemCodeFormat.SystemLeftClassNameCodeDictionary.ContainsKey(item.Name))
                    continue;
                MiddleTreeNode node = new MiddleTreeNode();
                string tem = SystemCodeFormat.SystemLeftClassNameCodeDictionary[item.Name];
                node.Caption = item.Name;
                // A From rule is followed through GetTargetQuantityRuleItem until a rule that is
                // not From is reached, and that rule's middle code is used; for From, then From,
                // then another type, the third rule's code is taken.
                if (item.OperationType == RuleOperationType.From)
                {
                    //如果是From类型，向下查找到 第一个不是From的
                    node.IsFromParent = true;
                    var child = ((FromQuantityRuleItem)item).GetTargetQuantityRuleItem(item.Table);
                    while (child.OperationTypeKey == (uint)RuleOperationType.From)
                        child = ((FromQuantityRuleItem)child).GetTargetQuantityRuleItem(child.Table);
                    node.MiddleCode = child.MiddleCode;
                }
                else if (item.OperationType != RuleOperationType.None)
                    node.MiddleCode = tem;

                node.MiddleName = item.Name;
                node.Material = item.Material;
                node.Spec = item.Spec;
                // SetSource later reads this rule back to decide whose quantities the node shows.
                node.CurrentRule = (QuantityRuleItem)item;
                node.UnitFirst = item.Unit;
                node.UnitSecond = item.SecondUnit;
                node.CurIndex = item.CurIndex;

                // The parent key is copied so each node keeps a link to its rule's parent object.
                node.ParentObjID = item.ParentObjKey;

                retList.Add(node);
            }

            return retList;
        }

        #endregion

    }
}
