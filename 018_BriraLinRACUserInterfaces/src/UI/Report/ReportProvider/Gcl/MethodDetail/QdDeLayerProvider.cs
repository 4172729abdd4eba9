/*
 * Builds a Stimulsoft report from the work-method tree whose root is a mentor-coded GCL_WorkMethod
 * record, adding one data row for each checked method item. It first saves any stored project-file
 * template to the client working folder, then loads the layout from there. For each checked item
 * it rolls quantities (MQZJ), periods and day and month offsets up through the ancestor chain, and
 * writes the item into a GclReportDataTable. It then adds integer variables to the report
 * dictionary, some set by Sum expressions filtered on LayerID, and registers the table as
 * "DataSource". When no layout exists in the working folder, it copies the bundled Layer.mrt there
 * and runs again; GetLayerId supplies the LayerID values those expressions match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.Framework.Environment;
using BriraLin.RAC.Common.Helper;
using BriraLin.RAC.Common.Model.GclOutService;
using BriraLin.RAC.UserInterfaces.EFWrapper;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.DataSource;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodDetail.DataTable;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.MethodDetail
{
    [ReportExport(typeof(IReportProvider), Enum.ReportType.MD_QdDeLayer)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class QdDeLayerProvider : BaseReportProvider
    {
        /// <summary>
        /// Returns the same value given to the ReportExport attribute, so the provider reports the
        /// type it is exported under.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.MD_QdDeLayer; }
        }

        /// <summary>
        /// The result depends on the layout file in the working folder. When showBorder is false,
        /// the component named "Border" loses its border. An empty StiReport comes back when
        /// neither the working copy nor the bundled template exists.
        /// </summary>
        public override StiReport GenerateReport(IDbOperator db, bool showBorder)
        {
            // Runs before every entity query in this method; the recursive call at the end resets
            // it again before querying.
            QUnitOfWork.ResetInstance();
            GclReportDataTable data = new GclReportDataTable();
            // Reads the project-file data block. If none is returned, no template is saved and the
            // layout already in the working folder, or the bundled one, is used.
            DataBlock block = db.GetRACDataObject<IList<DataBlock>>(GClOutDataType.DataType_ProjectFile, DataScopeDegree.DataScopeDegree_Self).FirstOrDefault(d => d.DataType == GClOutDataType.DataType_ProjectFile);
            // A missing block gives null bytes, which skips the save below.
            byte[] bts = block == null ? null : block.BinContent;
            StiReport rpt = new StiReport();

            // The file name built here, TableName + ".mrt", is the same one looked up under
            // GlobalContext.ClientWorkingFolder further down.
            if (bts != null)
                FileOperator.Instance.SaveRptFileInClientModel(bts, data.TableName + ".mrt", data.TableName);
            // Columns are added only when the table defines none. Their order must match the
            // positional values passed to data.Rows.Add later, because rows are filled by
            // position, not by name.
            if (data.Columns.Count == 0)
            {
                data.Columns.Add("SourceItemId", typeof(string));
                data.Columns.Add("ProjectCode", typeof(string));
                data.Columns.Add("ItemCode", typeof(string));
                data.Columns.Add("Code", typeof(string));
                data.Columns.Add("ItemName", typeof(string));
                // Holds the rolled-up quantity, which is kept to two decimals by the decimal
                // rounding in the loop below.
                data.Columns.Add("MQZJ", typeof(double));
                data.Columns.Add("UnitPeriod", typeof(int));
                data.Columns.Add("TzyMonth", typeof(int));
                data.Columns.Add("TzyDay", typeof(int));
                // Filled by GetLayerId; the Sum expressions registered later filter rows on this
                // value.
                data.Columns.Add("LayerId", typeof(int));
            }


            GCL_WorkMethod qMethodWorkModel;
            // Stays empty when no root work method is found, and in that case FindTreeChildren is
            // not called.
            string id = "";
            #region 获取模板全部信息

            //工作业集合
            BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models.MethodTreeRootModel vMethodTreeRootModel = new GclOutService.MethodWork.Models.MethodTreeRootModel();
            // The root always gets an empty child list, so GetMethodItems receives a node even
            // when the query below finds no record.
            vMethodTreeRootModel.MethodTreeItemChildrenSort = new MethodItemModel() { Children = new List<MethodItemModel>() };
            
            // Takes the first record with IsMentorCode YES, a MentorCode that is not blank after
            // trimming, and a null Code; that record becomes the root of the tree.
            qMethodWorkModel = QUnitOfWork.GetEntityObjectService().EntityObjectContext.GCL_WorkMethod.FirstOrDefault(w => w.IsMentorCode == FlagEnum.YES
                                                   && w.MentorCode.Trim() != "" && w.Code == null);
            if (qMethodWorkModel != null)
            {               
                // The database ID is kept in id and OnlyCode and is used to look up children,
                // while the node's own ID is replaced by a new GUID.
                id = qMethodWorkModel.ID;
                vMethodTreeRootModel.MethodTreeItemChildrenSort.Tag = vMethodTreeRootModel;
                vMethodTreeRootModel.MethodTreeItemChildrenSort.WorkID = qMethodWorkModel.WorkID;
                vMethodTreeRootModel.MethodTreeItemChildrenSort.Code = qMethodWorkModel.Code;
                vMethodTreeRootModel.MethodTreeItemChildrenSort.Caption = qMethodWorkModel.Caption;
                vMethodTreeRootModel.MethodTreeItemChildrenSort.MentorCode = qMethodWorkModel.MentorCode;
                vMethodTreeRootModel.MethodTreeItemChildrenSort.OnlyCode = qMethodWorkModel.ID;
                // A new GUID is generated on each call, so the root's ID differs on every report
                // run.
                vMethodTreeRootModel.MethodTreeItemChildrenSort.ID = Guid.NewGuid().ToString();
                FindTreeChildren(vMethodTreeRootModel.MethodTreeItemChildrenSort, id);
            }

            #endregion

            #region 得到模板工作集
            //导航层集合
            var methodItems = GetMethodItems(vMethodTreeRootModel.MethodTreeItemChildrenSort); 
            #endregion
            

            //业务数据集
            int UnitPeriodSum = 0, UnitPeriodSumXZHS;

            // This path is used both to load the layout and as the copy target in the fallback
            // branch.
            string str = GlobalContext.ClientWorkingFolder + "/" + data.TableName + ".mrt";
            if (File.Exists(str))
            {
                rpt.Load(str);
                #region 表达式
                // Each item with IsChecked null or false is skipped and produces no row.
                methodItems.ForEach(item =>
                {
                    //没选择的进度任务不需要生成报表
                    if (!(item.IsChecked ?? false)) return;

                    // Counts the item plus each ancestor reached through Parent1. For example, an
                    // item with two ancestors ends with layerNum 3.
                    int layerNum = 1;

                    #region 取最大层数

                    MethodItemModel model = item;
                    while (model.Parent1 != null)
                    {
                        layerNum++;
                        model = model.Parent1;
                    }


                    // Reads detail records for the item's WorkID that have non-null Code,
                    // TaskAssignWorkID and WorkID. It keeps those whose Code equals the current
                    // project code, orders them by the number of '-'-separated segments and keeps
                    // at most one.
                    var Nums = QUnitOfWork.GetEntityObjectService().EntityObjectContext.GCL_WorkMethodLhstrongDetail.Where(d => d.WorkID == item.DBDataItem.WorkID
                                                                          && d.Code != null
                                                                          && d.TaskAssignWorkID != null
                                                                          && d.WorkID != null).ToList().Where(d =>
                                                                          {
                                                                              // This filter runs in memory after ToList, so the
                                                                              // project-code lookup is evaluated in C# and is not
                                                                              // translated into the database query.
                                                                              GCL_WorkMethodLhstrongDetail first = d; 
                                                                              return first.Code == FactoryContainer.Instance.MainModule.ProjectEntity.Code;
                                                                          }).OrderByDescending(d => d.Code.Split('-').Count())
                                                                          .Take(1).ToList();
                    if (Nums.Count > 0)
                    {
                        // Subtracts four from the segment count. For example, a code with six
                        // segments gives 2, which replaces layerNum only if it is larger.
                        var num = Nums.First().Code.Split('-').Count() - 4;
                        if (num > layerNum) layerNum = num;
                    }

                    #endregion

                    #region  加值
                    // Starts at index layerNum - 1, so earlier entries are not recalculated. With
                    // layerNum 3, entries 0 and 1 stay as loaded. When layerNum exceeds the list
                    // length, the body does not run.
                    for (int j = layerNum - 1; j < item.MethodItemModelAll.Count; j++)
                    {
                        var it = item.MethodItemModelAll[j];

                        // A root item has no Parent1 and so serves as its own reference.
                        var model1 = item.Parent1 ?? item;
                        // Starts at the parent and climbs to the nearest ancestor whose list has
                        // an entry at index j, stopping at the root; a root item is its own
                        // model1. Indexing model1.MethodItemModelAll[j] below assumes the list
                        // found this way is long enough.
                        while (model1.MethodItemModelAll.Count <= j && model1.Parent1!=null )
                        {
                            model1 = model1.Parent1;
                        }

                        #region 累加计量、计量单位一致时，主席只累加专属工程一个的计量
                        // For a ZJ entry with Calculation "1", adds the MQZJ of each child of the
                        // matching reference entry that has the same Calculation and business
                        // data. The total is rounded to two places after each addition. continue
                        // skips the period, day and month steps for this entry.
                        if (it.ItemType == ItemTypeEnum.ZJ && it.Calculation == "1")
                        {
                            foreach (var item1 in model1.MethodItemModelAll[j].MethodItemModelAll)
                            {
                                if (item1.Calculation == it.Calculation && item1.SelectBusinessData!=null)
                                {
                                    it.MQZJ = Math.Round(it.MQZJ.toDecimal() + item1.SelectBusinessData.MQZJ.toDecimal(), 2).toDouble();
                                }
                            }
                            continue;
                        }
                        #endregion

                        #region 累加计量计量单位不一致时
                        // With Calculation "2", children with the same Calculation add their full
                        // MQZJ, and other children with business data add one hundredth of theirs.
                        // For example, starting at 0, a "2" child with 12.3 and a "1" child with
                        // 250 give 12.3 + 2.5 = 14.8.
                        if (it.ItemType == ItemTypeEnum.ZJ && it.Calculation == "2")
                        {
                            foreach (var item1 in model1.MethodItemModelAll[j].MethodItemModelAll)
                            {
                                if (item1.Calculation == it.Calculation && item1.SelectBusinessData != null)
                                {
                                    it.MQZJ = Math.Round(it.MQZJ.toDecimal() + item1.SelectBusinessData.MQZJ.toDecimal(), 2).toDouble();
                                }
                                else if (item1.SelectBusinessData != null)
                                {
                                    it.MQZJ = Math.Round(it.MQZJ.toDecimal() + item1.SelectBusinessData.MQZJ.toDecimal() / 100, 2).toDouble();
                                }
                            }
                            continue;
                        }
                        #endregion

                        #region 累加工期
                        // Only ZJ entries whose Calculation is neither "1" nor "2" reach this
                        // point, because those two cases continue above. Area and Work entries
                        // reach it unless Calculation is "3".
                        if ((it.ItemType == ItemTypeEnum.ZJ || it.ItemType == ItemTypeEnum.Area || it.ItemType == ItemTypeEnum.Work) && it.Calculation != "3")
                        {
                            UnitPeriodSum = 0;
                            UnitPeriodSumXZHS = 0;
                            SumUnitPeriod(model1.MethodItemModelAll[j], out UnitPeriodSum, out UnitPeriodSumXZHS);
                            // The period from SumUnitPeriod replaces any earlier value. The
                            // periods of MethodItemModelAllXZHS entries with Calculation "3" are
                            // then added to it. For example, a sum of 10 with such entries of 3
                            // and 2 gives 15.
                            it.UnitPeriod = UnitPeriodSum;

                            //累加项制会审工期
                            it.MethodItemModelAllXZHS.Where(x => x.Calculation == "3").ToList().ForEach(y =>
                            {
                                it.UnitPeriod += y.UnitPeriod;
                            });

                            item.MethodItemModelAll[j] = it;
                            // When the reference is the root, the period is also copied to the
                            // root's sorted child with the same Id. First throws if no child has
                            // that Id.
                            if (model1.Parent1 == null)
                            {
                                model1.MethodItemModelChildrenSort.First(x => x.Id == it.Id).UnitPeriod = it.UnitPeriod;
                            }
                        }
                        #endregion

                        #region 累加天

                        // A Work entry with Sequence "1" takes the reference entry's TzyDay
                        // unchanged.
                        if (it.ItemType == ItemTypeEnum.Work && item.MethodItemModelAll[j].Sequence == "1")
                        {
                            it.TzyDay = model1.MethodItemModelAll[j].TzyDay;
                        }
                        else if (it.ItemType == ItemTypeEnum.Work)
                        {
                            // Every other Work entry also resets index 1 from the reference's
                            // index 1 period, which needs at least two entries in both lists. A
                            // later entry then chains on the previous one. For example, a previous
                            // TzyDay of 5 and a period of 3 give 8.
                            item.MethodItemModelAll[1].TzyDay = model1.MethodItemModelAll[1].UnitPeriod;
                            if (item.MethodItemModelAll[j].Sequence.toInt() > 1 && j >= 2)
                            {
                                item.MethodItemModelAll[j].TzyDay = model1.MethodItemModelAll[j].UnitPeriod + item.MethodItemModelAll[j - 1].TzyDay;
                            }
                        }
                        else if (it.ItemType == ItemTypeEnum.ZJ || it.ItemType == ItemTypeEnum.Area)
                        {
                            // For ZJ and Area, the chain runs only when both sequences are past
                            // the first and j is at least 2. It steps back two entries, to j - 2,
                            // not one.
                            if (model1.MethodItemModelAll[j].Sequence != "1" && item.MethodItemModelAll[j].Sequence.toInt() > 1 && j >= 2)
                            {
                                // The last entry whose MentorCode equals this literal takes TzyDay
                                // from its SelectBusinessData instead of the chained sum.
                                if (item.MethodItemModelAll[j].MentorCode == "DXH26322" && item.MethodItemModelAll.Count() - 1 <= j)
                                {
                                    item.MethodItemModelAll[j].TzyDay = item.MethodItemModelAll[j].SelectBusinessData.TzyDay;
                                }
                                else
                                {
                                    item.MethodItemModelAll[j].TzyDay = model1.MethodItemModelAll[j].UnitPeriod + item.MethodItemModelAll[j - 2].TzyDay;
                                }
                            }
                            else
                            {
                                it.TzyDay = model1.MethodItemModelAll[j].TzyDay;
                            }
                        }
                        #endregion

                        #region 累加月

                        // Month offsets follow the day rules, but each chain adds to the entry at
                        // j - 1 and has no j >= 2 condition.
                        if (it.ItemType == ItemTypeEnum.Work && item.MethodItemModelAll[j].Sequence == "1")
                        {
                            it.TzyMonth = model1.MethodItemModelAll[j].TzyMonth;
                        }
                        else if (it.ItemType == ItemTypeEnum.Work)
                        {
                            if (item.MethodItemModelAll[j].Sequence.toInt() > 1)
                            {
                                item.MethodItemModelAll[j].TzyMonth = model1.MethodItemModelAll[j].UnitPeriod + item.MethodItemModelAll[j - 1].TzyMonth;
                            }
                        }
                        else if (it.ItemType == ItemTypeEnum.ZJ || it.ItemType == ItemTypeEnum.Area)
                        {
                            if (model1.MethodItemModelAll[j].Sequence != "1" && item.MethodItemModelAll[j].Sequence.toInt() > 1)
                            {
                                item.MethodItemModelAll[j].TzyMonth = model1.MethodItemModelAll[j].UnitPeriod + item.MethodItemModelAll[j - 1].TzyMonth;
                            }
                            else
                            {
                                it.TzyMonth = model1.MethodItemModelAll[j].TzyMonth;
                            }
                        }
                        #endregion



                        #region 扩展单位分类
                        // For a Donut with Sequence "1", this searches downward from the reference
                        // entry. At each level it checks every entry for a Project; if none is
                        // found, it descends into the first child and repeats. The search stops at
                        // a node with no children. The last Project found on a level supplies
                        // Calculation, because the inner loop keeps going after flag is set. The
                        // variable model is reused here, since its earlier value only served the
                        // layer count.
                        if (it.ItemType == ItemTypeEnum.Donut && it.Sequence == "1")
                        {
                            model = model1.MethodItemModelAll[j];
                            bool flag = false;
                            //子节点存在工程
                            while (model.MethodItemModelAll.Count > 0 && !flag)
                            {
                                for (int k = 0; k < model.MethodItemModelAll.Count; k++)
                                {
                                    if (model.MethodItemModelAll[k] == null)
                                    {
                                        continue;
                                    }
                                    else if (model.MethodItemModelAll[k].ItemType == ItemTypeEnum.Project)
                                    {
                                        flag = true;
                                        it.Calculation = model.MethodItemModelAll[k].Calculation;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                model = model.MethodItemModelAll[0];
                            }

                        }
                        else if ((it.ItemType == ItemTypeEnum.Donut)
                            && it.Calculation == null)
                        {
                            model = model1.MethodItemModelAll[j];
                            bool flag = false;
                            //子节点存在工程
                            while (model.MethodItemModelAll.Count > 0 && !flag)
                            {
                                for (int k = 0; k < model.MethodItemModelAll.Count; k++)
                                {
                                    if (model.MethodItemModelAll[k] == null)
                                    {
                                        continue;
                                    }
                                    else if (model.MethodItemModelAll[k].ItemType == ItemTypeEnum.Project)
                                    {
                                        flag = true;
                                        it.Calculation = model.MethodItemModelAll[k].Calculation;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                model = model.MethodItemModelAll[0];
                            }
                        }
                        else if (it.ItemType == ItemTypeEnum.Tube)
                        {
                            // A Tube takes the Calculation of the reference's first Work entry, or
                            // null when there is none.
                            it.Calculation = model1.MethodItemModelAll.FirstOrDefault(s => s.ItemType == ItemTypeEnum.Work) == null ? null : model1.MethodItemModelAll.FirstOrDefault(s => s.ItemType == ItemTypeEnum.Work).Calculation;
                        }
                        #endregion
                    }
                    #endregion
                   
                    // The values follow the column order set above. ProjectCode and Code come from
                    // the item's first Donut entry, or null when the list is empty or has no
                    // Donut. ItemName takes CaptionZFXZHS.
                    data.Rows.Add(
                        item.ID,
                      item.MethodItemModelAll.Count() <= 0 ? null : item.MethodItemModelAll.FirstOrDefault(x =>x.ItemType == ItemTypeEnum.Donut) == null ? null : item.MethodItemModelAll.FirstOrDefault(x => x.ItemType == ItemTypeEnum.Donut).ProjectCode,
                    item.MethodItemModelAll.Count() <= 0 ? null : item.MethodItemModelAll.FirstOrDefault(x => x.ItemType == ItemTypeEnum.Donut) == null ? null : item.MethodItemModelAll.FirstOrDefault(x => x.ItemType == ItemTypeEnum.Donut).Code,
                        item.Code,
                       item.CaptionZFXZHS,
                       item.MQZJ,
                           item.UnitPeriod,
                      item.TzyMonth, 
                      item.TzyDay,
                       GetLayerId(item)
                        );
                });
                #endregion
                #region 表达式处理

                // codesN is read by the same index as codesSplit, so the two must stay the same
                // length; both have ten entries.
                string codes = "  AreaI,WorkI,ProcedureI,ProjectI,ComponentI,OopkithalfI,OopkitI,TubeI,TenementI,TubeI ";
                var codesSplit = codes.Split(',');
                var codesN = new int[] { 16, 15, 14, 13, 12, 11, 10, 9, 8, 7 };

                string unitPeriods = "ZJUnitPeriod,ProjectUnitPeriod,ProcedureUnitPeriod,WorkUnitPeriod,AreaUnitPeriod ";
                var unitPeriodsSplit = unitPeriods.Split(',');
                // Has four values against five names, so loops bounded by this array never reach
                // the last name.
                var unitPeriodsN = new int[] { 105, 21, 18, 12 };


                #region 确定数据层最大层数
                // Finds the highest LayerID among the rows. A single Donut row makes it 102. With
                // no rows it stays 0, and the layer loop is skipped.
                int i = 0;
                foreach (DataSetRow dataSetRow in data.Rows)
                {
                    i = Math.Max(Convert.ToInt32(dataSetRow["LayerID"]), i);
                }
                #endregion
                #region 层代码
                // Adds variables for every layer from the maximum down to 1. Each variable is
                // named name + "_" + layer, and its default value is taken from codesN.
                for (; i > 0; i--)
                {
                    for (int j = 0; j < codesSplit.Length; j++)
                    {
                        AddVariable(rpt, "LayerID", codesSplit[j] + "_" + i, "层次" + codesSplit[j] + i, codesSplit[j] + "_" + i,
                                    codesN[j], "");
                    }

                    var caption = "Caption";
                    var code = "Code";
                    for (int j = 0; j < codesSplit.Length; j++)
                    {
                        // Every name gets one Caption variable and one Code variable. The last two
                        // names, with j above 7, get an extra one whose category carries the
                        // "Preferred" prefixes built up since j passed 5.
                        if (j > 5)
                        {
                            caption = "Preferred" + caption;
                            AddVariable(rpt, "Caption", codesSplit[j] + "_" + i, "层次" + codesSplit[j] + i + "名", codesSplit[j] + "_" + i,
                                        codesN[j], null);
                        }
                        else
                        {
                            caption = "Caption";
                            AddVariable(rpt, "Caption", codesSplit[j] + "_" + i, "层次" + codesSplit[j] + i + "名", codesSplit[j] + "_" + i,
                                        codesN[j], null);
                        }
                        if (j > 7)
                        {
                            AddVariable(rpt, caption, codesSplit[j] + "_" + i, "层次" + codesSplit[j] + i + "名", codesSplit[j] + "_" + i,
                                        codesN[j], null);
                        }
                        AddVariable(rpt, code, codesSplit[j] + "_" + i, "层次" + codesSplit[j] + i + "名", codesSplit[j] + "_" + i,
                                    codesN[j], null);
                    }
                }
                #endregion
                #region 工期
                // For i from 0 to 3, idN runs from 4 to 7. Each pass adds an ID variable and
                // period variables for the names 0 to i. Their categories gain another "Preferred"
                // prefix once j passes 1.
                for (i = 0; i < unitPeriodsN.Length; i++)
                {
                    var idN = i + 4;
                    AddVariable(rpt, "ID", unitPeriodsSplit[i] + idN, "引用ID" + unitPeriodsSplit[i], unitPeriodsSplit[i] + idN,
                                unitPeriodsN[i], null);

                    var unitPeriod = "UnitPeriod";
                    for (int j = 0; j <= i; j++)
                    {
                        if (j > 1)
                        {
                            unitPeriod = "Preferred" + unitPeriod;
                        }
                        //一项(ZJ)工期计算有用户选择（折算天1，折算月30）
                        if (idN == 5)
                        {
                            // With idN 5, the sum over rows with LayerID 21 is multiplied by
                            // ZZselectDT.
                            AddVariable(rpt, unitPeriod, unitPeriodsSplit[j] + idN, unitPeriodsSplit[j] + "工期" + idN, unitPeriodsSplit[j] + idN,
                                        unitPeriodsN[i], "Sum(unitdt,$2,$1.LayerID == " + 21 + " ) * ZZselectDT");
                        }
                        else
                        {
                            // The filter value is 22 - idN: idN 4 matches 18, 6 matches 16 and 7
                            // matches 15.
                            AddVariable(rpt, unitPeriod, unitPeriodsSplit[j] + idN, unitPeriodsSplit[j] + "工期" + idN, unitPeriodsSplit[j] + idN,
                                        unitPeriodsN[i], "Sum(unitdt,$1,$2.LayerID == " + (22 - idN) + " )");
                        }
                    }
                }



                #region 部位用天, 月
                var idNN = 4;
                // Both variables here get the same name, WorkUnitPeriod4, and sum rows with
                // LayerID 20; only the day variable is multiplied by selectDT.
                AddVariable(rpt, "Preferred", unitPeriodsSplit[3] + idNN, "TzyDay_" + unitPeriodsSplit[2] + idNN, unitPeriodsSplit[3] + idNN,
                            105, "Sum(unitdt,$2,$1.LayerID == " + (20) + " ) * selectDT");
                AddVariable(rpt, "Preferred", unitPeriodsSplit[3] + idNN, "TzyMonth_" + unitPeriodsSplit[2] + idNN, unitPeriodsSplit[3] + idNN,
                            105, "Sum(unitdt,$2,$1.LayerID == " + (20) + " )");
                #endregion



                // The bound i - 2 < 4 ends the loop after i = 5. So only WorkUnitPeriod5, filtered
                // on LayerID 17, is added here.
                for (i = 5; i <= 7 && i - 2 < unitPeriodsN.Length; i++)
                {
                    var unitPeriod = "Preferred";
                    AddVariable(rpt, unitPeriod, unitPeriodsSplit[i - 2] + i, unitPeriodsSplit[i - 2] + "工期" + i, unitPeriodsSplit[i - 2] + i,
                                unitPeriodsN[i - 2], "Sum(unitdt,$1,$2.LayerID == " + (22 - i) + " )");
                }
                #region 工作用天, 月
                // Gives the ProjectUnitPeriod6 name both a day and a month variable over rows with
                // LayerID 16; only the day variable is multiplied by selectDT.
                AddVariable(rpt, "Preferred", unitPeriodsSplit[1] + 6, "TzyDay_" + unitPeriodsSplit[0] + 6, unitPeriodsSplit[1] + 6,
                            105, "Sum(unitdt,$2,$1.LayerID == " + 16 + " ) * selectDT");
                AddVariable(rpt, "Preferred", unitPeriodsSplit[1] + 6, "TzyMonth_" + unitPeriodsSplit[0] + 6, unitPeriodsSplit[1] + 6,
                            105, "Sum(unitdt,$2,$1.LayerID == " + 16 + " )");
                #endregion
                #endregion

                #endregion


           
                // Declared dynamic so Text and Border can be set without casting. The template
                // must contain the components IsMergeCells, Title, Border and zbrq, because a null
                // lookup fails at run time when its member is set.
                dynamic ctrl;
                // The table is registered only after every row has been added.
                rpt.RegBusinessObject("DataSource", data);

                ctrl = rpt.GetComponentByName("IsMergeCells");
                ctrl.Text = "{IsMergeCellsValue}";

                ctrl = rpt.GetComponentByName("Title");
                ctrl.Text = "施工进度一览表";

                ctrl = rpt.GetComponentByName("Border");
                // When showBorder is true, the template's own border is kept.
                if (showBorder == false)
                    ctrl.Border = new Stimulsoft.Base.Drawing.StiBorder(Stimulsoft.Base.Drawing.StiBorderSides.None, System.Drawing.Color.Black, 0, Stimulsoft.Base.Drawing.StiPenStyle.Solid);

                ctrl = rpt.GetComponentByName("zbrq");
                // The stamp uses the local clock at the moment the report is generated.
                ctrl.Text = "示例单位：   审审R4.0  " + DateTime.Now.ToString("yyyy－M－d h:mm:ss");
                return rpt;
            }
            else
            {
                // The bundled template is looked for under ResourceHelper's CurrentDirectory, or
                // under the process's current directory when there is no ResourceHelper instance.
                string fromFile = (ResourceHelper.Instance != null ? ResourceHelper.Instance.CurrentDirectory : Directory.GetCurrentDirectory())
               + "/Files/Layer.mrt";
                if (File.Exists(fromFile))
                {
                    // The copy creates the file checked above, so the recursive call takes the
                    // load branch. That call repeats the database reads and the template save.
                    File.Copy(fromFile, str);
                    return GenerateReport(db, showBorder);
                }
                // Reached only when neither the working copy nor the bundled template exists.
                return new StiReport();
            }
        }

        /// <summary>
        /// Each variable is typed int and defaults to value as text. A non-empty expression
        /// switches it to expression initialisation and replaces that text, so the number then
        /// serves only as the default. A null or empty expression keeps the plain value.
        /// </summary>
        private static void AddVariable(StiReport rpt, string category, string name, string alias, string description, int value, string expression)
        {
            StiVariable variable = new StiVariable(category, name, alias, description, typeof(int), value.ToString(), false);
            if (!string.IsNullOrEmpty(expression))
            {
                variable.InitBy = StiVariableInitBy.Expression;
                variable.Value = expression;
            }
            rpt.Dictionary.Variables.Add(variable);
        }

        /// <summary>
        /// Maps item types to the LayerID values used by the Sum filters. For example, Area gives
        /// 16, Work 15 and Tube 9. Types not listed give 1, and Donut gives 102, which sets how
        /// many layers of variables are created.
        /// </summary>
        private int GetLayerId(MethodItemModel method)
        {
            if (method.ItemType == ItemTypeEnum.Donut)
            {
                return 102;
            }
            else if (method.ItemType == ItemTypeEnum.Area)
            {
                return 16;
            }
            else if (method.ItemType == ItemTypeEnum.Work)
            {
                return 15;
            }
            else if (method.ItemType == ItemTypeEnum.Procedure)
            {
                return 14;
            }
            else if (method.ItemType == ItemTypeEnum.Project)
            {
                return 13;
            }
            else if (method.ItemType == ItemTypeEnum.Component)
            {
                return 12;
            }
            else if (method.ItemType == ItemTypeEnum.Oopkithalf)
            {
                return 11;
            }
            else if (method.ItemType == ItemTypeEnum.Oopkit)
            {
                return 10;
            }


            else if (method.ItemType == ItemTypeEnum.Tenement)
            {
                return 8;

            }
            else if (method.ItemType == ItemTypeEnum.Launder)
            {
                return 7;
            }
            else if (method.ItemType == ItemTypeEnum.Weft)
            {
                return 6;
            }
            else if (method.ItemType == ItemTypeEnum.Tube)
            {
                return 9;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns 8 for a Tenement, the same value GetLayerId gives it, and 0 for every other
        /// type.
        /// </summary>
        private int GetTenementLayerId(MethodItemModel model)
        {
            if (model.ItemType == ItemTypeEnum.Tenement)
            {
                return 8;
            }
            else
            {
                return 0;
            }
        }
    }
}
