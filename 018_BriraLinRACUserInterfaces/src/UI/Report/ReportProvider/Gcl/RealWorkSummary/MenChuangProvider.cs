/*
 * Builds the door-and-window quantity report: after a settings dialog, it turns the project's
 * model tree into a list of MenChuangItem rows and binds that list to a Stimulsoft template.
 * GenerateReport creates the cache-database managers, builds the tree, seeds one row per distinct
 * work name, appends temporary-door rows, then runs CalculateItem on each row that exists at that
 * point. CalculateItem fills derived widths, counts and areas on the row it gets and may append
 * extra placeholder rows to the same shared list.
 */
using BriraLin.RAC.Core.CacheDBService.Base;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.RevitElementGuid;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MenChuang.Models;
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.Exceptions;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.ProjectManager;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary
{
    /// <summary>
    /// Exports the class as an IReportProvider tied to RS_MenChuang, the same value the ReportType
    /// property returns; NonShared gives every import its own instance.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.RS_MenChuang)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MenChuangProvider : BaseReportProvider
    {
        private IComponentGroupManager _componentGroupMgr;

        /// <summary>
        /// Filled by MEF composition rather than by this class; GenerateReport hands it to the tree
        /// builder.
        /// </summary>
        [Import]
        private IComponentGroupManager ComponentGroupMgr
        {
            get { return _componentGroupMgr; }
            set { _componentGroupMgr = value; }
        }

        public override ReportType ReportType
        {
            get { return ReportType.RS_MenChuang; }
        }

        public override StiReport GenerateReport(IDbOperator operatorDb, bool needReportData)
        {
            IModelComponentManager _footprintManager = CacheDBDataContext.CreateComponentManager(operatorDb);
            IPropertyManager _propertyManager = CacheDBDataContext.CreatePropertyManager(operatorDb);
            IProjLayerManager _projLayerManager = CacheDBDataContext.CreateProLayerManager(operatorDb);
            BriraLin.RAC.Core.Core.ClassificationTableManager.IClassificationTableManager _clsTableMgr = CacheDBDataContext.CreateClassificationTableManager(operatorDb);
            BriraLin.RAC.Core.Core.ClassificationValueManager.IClsValueManager _clsValueMgr = CacheDBDataContext.CreateClassificationValueManager(operatorDb);

            //弹出对话框
            MenChuangProviderConfigModel configModel = new MenChuangProviderConfigModel();            
            // A declined dialog ends the call with null instead of a report.
            if (!ShowReportDialog(configModel)) return null;

            //获取模型树
            ModelTreeBuilder_Gcl treeBuilder = new ModelTreeBuilder_Gcl(_footprintManager, _propertyManager, _projLayerManager, _clsTableMgr, _clsValueMgr, ComponentGroupMgr);
            treeBuilder.HaveParentNodeRegion = true;
            treeBuilder.HaveParentNodeCategory = true;
            treeBuilder.HaveParentNodeRealWork = true;
            treeBuilder.NeedComponents = true;
            treeBuilder.HaveNodeExtendRegionAndCategory = true;//节点扩展显示专业
            treeBuilder.HaveNodeWithNoneRegion = true;
            treeBuilder.Build();
            List<RealWorkModelCollection> realWorkModelCollectionList = treeBuilder.RealWorkModelCollectionList();
            // Only collections with a non-null Collection count; if there are none, the call
            // throws before any row is built.
            if (realWorkModelCollectionList.Where(modelCollection => modelCollection.Collection != null).Count() == 0)
            {
                throw new NoneModelException("当前项目未建立相应模型信息，不能生成报告。");
            }
            List<MenChuangItem> list = new List<MenChuangItem>();
            // The inner loop never reads layer, so each layer whose name contains "M30" re-adds
            // the same collection names, and the WorkName check keeps one row per name; with no
            // such layer, no rows are seeded here.
            foreach (Layer layer in _projLayerManager.GetLayerList())
            {
                if (!layer.Name.Contains("M30"))
                {
                    continue;
                }
                // Sorts by collection name through StringIntegerComparer, then by category
                // collection name, using "空" when there is no category, then by work name, which
                // fixes the order in which rows are added.
                foreach (BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models.RealWorkModelCollection collection in realWorkModelCollectionList.Where(modelCollection => modelCollection.Collection != null)
                    .OrderBy(modelCollection => modelCollection.Collection.Name, new StringIntegerComparer())
                    .ThenBy(modelCollection => modelCollection.Category != null ? modelCollection.Category.Collection.Name : "空")
                    .ThenBy(modelCollection => modelCollection.Name))
                {
                    string name = collection.Name;
                    if (!list.Any(old => old.WorkName == name))
                    {
                        MenChuangItem item = new MenChuangItem
                        {
                            WorkName = name
                        };
                        list.Add(item);
                    }
                }
            }
            {
                foreach (BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models.RealWorkModelCollection collection2 in realWorkModelCollectionList.Where(modelCollection => modelCollection.Collection != null)
                .OrderBy(modelCollection => modelCollection.Collection.Name, new StringIntegerComparer())
                .ThenBy(modelCollection => modelCollection.Category != null ? modelCollection.Category.Collection.Name : "空")
                .ThenBy(modelCollection => modelCollection.Name))
                {
                     string name = collection2.Name;
                    // Each collection named "空" may add a temporary-door row, depending on its
                    // component type.
                    if (name == "空")
                    {
                        this.AddTemporaryDoor(list, collection2.ComponentType);
                    }
                }
                // Iterates a copy because CalculateItem can append to list, and appending would
                // break enumeration of the live list; rows appended here are not calculated
                // themselves.
                foreach (MenChuangItem item2 in list.ToList())
                {
                    this.CalculateItem(list, item2);
                }
                StiReport report = new StiReport();
                // The template is read from embedded resources and the rows are registered under
                // the name "MenChuangItemList".
                report.Load(BriraLin.RAC.UserInterfaces.Properties.Reports_Resources.MenChuangProvider);
                if (list != null)
                {
                    report.RegData("MenChuangItemList", list);
                }
                return report;
            }
        }

        /// <summary>
        /// Adds one row only when GroupB0 is 310101; there is no name check, so every matching
        /// collection adds another row.
        /// </summary>
        private void AddTemporaryDoor(IList<MenChuangItem> menChuangItemList, ComponentType type)
        {
            if ((type.GroupB0 == 310101) && (menChuangItemList != null))
            {
                menChuangItemList.Add(new MenChuangItem { WorkName = "工地临时门" });
            }
        }

        /// <summary>
        /// Works on one row in place: picks a through-wall width, derives the unit count and area,
        /// stamps the Id into Note, and, depending on Code, makes sure summary rows exist in the
        /// shared list, adding each name at most once.
        /// </summary>
        private void CalculateItem(IList<MenChuangItem> menChuangItemList, MenChuangItem item)
        {
            // Example: door 0.2 and wall 0.18 take the wall value 0.18; door 0.1 and wall 0.24
            // take the door value 0.1, because a door of 0.12 or less always uses its own value.
            if ((item.DoorThicknessWidth > item.WallThicknessWidth) && (item.DoorThicknessWidth > 0.12))
            {
                item.ThroughWallWidth = item.WallThicknessWidth;
            }
            else if ((item.WallThicknessWidth >= item.DoorThicknessWidth) || (item.DoorThicknessWidth <= 0.12))
            {
                item.ThroughWallWidth = item.DoorThicknessWidth;
            }
            else
            {
                item.ThroughWallWidth = item.WallThicknessWidth;
            }
            // Scales the chosen width by 1.3, so 0.18 becomes 0.234.
            item.ThroughWallWidth *= 1.3;
            // The count is the total area divided by the area of one unit. A zero width or height
            // gives a count of zero.
            double num2 = (item.Width * item.Height) != 0.0 ? item.Area / (item.Width * item.Height) : 0.0;
            // A non-empty Id replaces any existing Note with "ID:" followed by the Guid.
            if (item.Id != Guid.Empty)
            {
                item.Note = "ID:" + item.Id.ToString();
            }
            // Negative ratios become 0 and all others round up; an Area of 3.5 over a 1 by 1
            // opening gives 3.5, counted as 4.
            if (num2 < 0.0)
            {
                num2 = 0.0;
            }
            else
            {
                num2 = Math.Ceiling(num2);
            }
            // Codes containing "DSM" add one opening row chosen by DoorThicknessWidth: 1000 to
            // 2000 inclusive, above 2000 to 3000, or above 3000 to 4000. Anything else, including
            // values under 1000, falls to the ">4" row.
            if (item.Code != null && item.Code.Contains("DSM") && (menChuangItemList != null))
            {
                if ((item.DoorThicknessWidth >= 1000.0) && (item.DoorThicknessWidth <= 2000.0))
                {
                    if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "通过洞口(1-2)") == null)
                    {
                        menChuangItemList.Add(new MenChuangItem { WorkName = "通过洞口(1-2)" });
                    }
                }
                else if ((item.DoorThicknessWidth > 2000.0) && (item.DoorThicknessWidth <= 3000.0))
                {
                    if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "通过洞口(2-3)") == null)
                    {
                        menChuangItemList.Add(new MenChuangItem { WorkName = "通过洞口(2-3)" });
                    }
                }
                else if ((item.DoorThicknessWidth > 3000.0) && (item.DoorThicknessWidth <= 4000.0))
                {
                    if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "通过洞口(3-4)") == null)
                    {
                        menChuangItemList.Add(new MenChuangItem { WorkName = "通过洞口(3-4)" });
                    }
                }
                else if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "通过洞口(>4)") == null)
                {
                    menChuangItemList.Add(new MenChuangItem { WorkName = "通过洞口(>4)" });
                }
            }
            // Codes containing "LFC" add one of two door rows, chosen by whether AutomaticFire
            // equals "门"; failing that, codes containing "LFH" add one of two window rows, chosen
            // by whether it equals "窗".
            if (item.Code != null && item.Code.Contains("LFC"))
            {
                if (item.AutomaticFire == "门")
                {
                    if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "人防门-气密门") == null)
                    {
                        menChuangItemList.Add(new MenChuangItem { WorkName = "人防门-气密门" });
                    }
                }
                else if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "人防门-活门扇") == null)
                {
                    menChuangItemList.Add(new MenChuangItem { WorkName = "人防门-活门扇" });
                }
            }
            else if (item.Code != null && item.Code.Contains("LFH"))
            {
                if (item.AutomaticFire == "窗")
                {
                    if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "人防窗-气密窗") == null)
                    {
                        menChuangItemList.Add(new MenChuangItem { WorkName = "人防窗-气密窗" });
                    }
                }
                else if (menChuangItemList.FirstOrDefault<MenChuangItem>(old => old.WorkName == "人防窗-活窗扇") == null)
                {
                    menChuangItemList.Add(new MenChuangItem { WorkName = "人防窗-活窗扇" });
                }
            }
            // The count is truncated to int and copied to Num; AreaToUp divides by 1,000,000, so 2
            // units of 900 by 2100 give 3,780,000 / 1,000,000 = 3.78.
            item.NumToUp = (int)num2;
            item.Num = item.NumToUp;
            item.AreaToUp = item.NumToUp * (item.Width * item.Height) / 1000000.0;
        }
    }
}
