/*
 * Turns the line elements drawn in the active plan view into area boundary lines (or model lines)
 * for a storey the user picks, and records each created line through the external-walls manager.
 * ExecuteInternal sets up the shared state (UI application, window, managers, chosen layer). It
 * offers to save the document, saves it as a local model and rejects family documents. After the
 * dialog is confirmed, it checks that the layer is ready, then opens one transaction group. Inside
 * that group it loads the layer components, sorts the view's lines, converts them to WallExtraData
 * and passes them to CreateLines. CreateLines places a zero-width helper wall on each line in a
 * temporary wall type, collects block data from it, deletes the helper walls and the type, and
 * hands the line records to the manager. Derived commands supply the dialog title, the undo name
 * and whether area boundary lines or plain model curves are made.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Addins.RevitCommandListCommands;
using System.Collections.Generic;
using System.Windows;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using System;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ExternalWallManager;

using BriraLin.RAC.Core.Core.RevitModel;
using System.Runtime.InteropServices;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands
{
    public abstract partial class AreaBoundaryCreationBaseCommand : BaseCommand
    {
        #region  私有字段       
        /// <summary>
        /// Set at the start of ExecuteInternal; every later method reaches the active document
        /// through it, so none of them can run before that assignment.
        /// </summary>
        private UIApplication uiapp;
        /// <summary>
        /// Resolved from the container inside ExecuteInternal's try block, before the dialog is
        /// shown. GetAreaBoundaryId, JudgeAreaAllow, GetLayerSetting and CreateLines all call
        /// through it.
        /// </summary>
        private IExternalWallsWithLayersManager externalWallsWithLayersManager;
        /// <summary>
        /// Group that wraps the whole creation run. It is assigned only after the layer check
        /// passes, which is why the catch block tests it for null before rolling back.
        /// </summary>
        private TransactionGroup tg;
        /// <summary>
        /// Container-resolved window whose Title is first set to AreaPlanName and later overwritten
        /// with progress text while CreateLines runs.
        /// </summary>
        private Window wind;
        private IRevitModelManager revitModelManager;
        /// <summary>
        /// The storey chosen in the dialog; its project id, layer id, bottom and top values, file
        /// paths and collections feed every step after the dialog closes.
        /// </summary>
        private Layer curLayer;

        #endregion
        #region 公共属性
        /// <summary>
        /// 命令执行平面名称
        /// </summary>
        public abstract string AreaPlanName { get; }
        /// <summary>
        /// 是否启用菜单
        /// </summary>
        public abstract bool CommandIsEnable { get; }
        /// <summary>
        /// 命令执行名称
        /// </summary>
        public abstract string CommandExecuteName { get; }
        /// <summary>
        /// 是否用用来做面积边界线
        /// </summary>
        public abstract bool IsUsedToArea { get; }

        /// <summary>
        /// Assigned in ExecuteInternal from the container and used there to read the project data
        /// that the dialog is built from.
        /// </summary>
        protected IRevitModelManager RevitModelManager
        {
            get { return revitModelManager; }
            set { revitModelManager = value; }
        }
        /// <summary>
        /// Backing for curLayer. It is assigned once per run from the dialog's selectedLayer before
        /// any method that reads it is called.
        /// </summary>
        protected Layer CurrentLayer
        {
            get { return curLayer; }
            set { curLayer = value; }
        }

        /// <summary>
        /// 另存为本地模型
        /// </summary>
        private void SaveLocalModel()
        {
            //检测当前文件是否为本地文件	    
            Document document = uiapp.ActiveUIDocument.Document;
            // A read-only document gets no prompt and no local save at all.
            if (document.IsReadOnly)
            {
                return;
            }
            //如果文档未保存，则执行保存文档的操作
            bool isNeverSaved = false;
            // The save prompt appears only for modified documents; an unmodified writable document
            // goes straight to the local save with the flag left false.
            if (document.IsModified)
            {
                MessageBoxResult messageResult = MessageBoxResult.None;
                // The user's choice arrives through the out parameter, with Yes as the default
                // button.
                MessageService.Instance.ShowMessageBox("检测到该文档已被修改，是否要保存文档", "示例开发团队", MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.Yes, out messageResult);
                //弹出提示
                if (messageResult == MessageBoxResult.Yes)
                {
                    document.Save();
                }
                else
                {
                    // Declining the save is passed on to SaveUtility.SaveLocal as isNeverSaved =
                    // true; answering Yes saves first and leaves the flag false.
                    isNeverSaved = true;
                }
            }
            // Runs for every writable document, whether or not the prompt was shown or answered
            // Yes.
            SaveUtility.SaveLocal(document, isNeverSaved);
        }
        #endregion   


        /// <summary>
        /// 实现虚函数
        /// </summary>
        /// <param name="commandData"></param>
        /// <param name="message"></param>
        /// <param name="elements"></param>
        /// <returns></returns>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Stays Succeeded unless the catch block runs; the early exits return their own Failed
            // or Cancelled values directly.
            Result result = Result.Succeeded;
            this.uiapp = commandData.Application;          
            // The window is resolved and owned by the UI manager's main window, so it stays in
            // front of that window while open.
            wind = App.Instance.Container.Resolve<Window>();
            this.RevitModelManager = App.Instance.Container.Resolve<IRevitModelManager>();
            wind.Owner = App.Instance.UIManager.Win;
            ThisApplication thisAppManager = new ThisApplication(commandData);
            // This first read of the document is used only to fetch the project data before the
            // local save.
            Document doc = thisAppManager.ActiveUIDocument.Document;
            //该面积边界线坐标需要是屏显坐标      
            var projectData = RevitModelManager.GetCurrentProjectDataInfo(doc);
            //首先将当前模型设置为本地模型
            SaveLocalModel();
            // Read again after SaveLocalModel so that the family check and all later work use the
            // document that is active once the local save has run.
            doc = thisAppManager.ActiveUIDocument.Document;
            // Family documents are refused before the dialog opens, so nothing has been changed
            // when Failed is returned.
            if (doc.IsFamilyDocument)
            {
                MessageService.Instance.ShowMessage("创建面积边界线需要在项目文件中进行，当前为族文件（如果还未激活项目请先激活项目）", "提示");
                return Result.Failed;
            }
            // Any exception from the dialog, the layer check or the creation steps ends up in the
            // catch below and yields Failed.
            try
            {
                wind.Title = AreaPlanName;
                externalWallsWithLayersManager = App.Instance.Container.Resolve<IExternalWallsWithLayersManager>();
                // CreateWindow builds the layer-selection dialog from the project data and the
                // current document.
                var window = CreateWindow(projectData, doc);
                // Only an explicit true result proceeds; false or null falls to the else branch
                // and returns Cancelled.
                if (window.ShowDialog() == true)
                {
                    // The selected layer drives everything that follows: the layer check, the
                    // index lookup, the component loading and the helper wall type name.
                    this.CurrentLayer = window.selectedLayer;
                    //进行检查，是否能够创建区域
                    if (!JudgeAreaAllow())
                    {
                        return Result.Failed;
                    }
                    // The group is named with CommandExecuteName. Assimilate later merges all the
                    // inner transactions into one undo entry under that name, and any exception
                    // before then lets the catch roll them all back.
                    tg = new TransactionGroup(doc, CommandExecuteName);                    
                    tg.Start();
                    // Highest index number already stored for this layer, or 0 when none is
                    // stored. It is passed to CreateLines, which looks up its own index for each
                    // line.
                    var index = GetAreaBoundaryId();           
                    // Loads the storey component data (its exterior walls drawn in the plan) before
                    // the plan's lines are read, the wall data is built and the lines are created
                    // from it.
                    GetLayerSetting();
                    //排序函数：先对Y排序，选取最下面一条线，再这个基础上对x排序选取最左边的线条，再这条线条的左边线条
                    var modelCurves = BubbleSorting(doc);
                    // Only curve-located elements are converted, and they keep the sorted order.
                    var exteriorWallDatas = GetWallExtraDataList(modelCurves);
                    // Creates the lines and helper walls inside the open group, and at the end
                    // hands the line records to the manager.
                    CreateLines(exteriorWallDatas, index);
                    tg.Assimilate();
                }

                else
                {
                    // A cancelled dialog returns before any transaction group exists.
                    return Result.Cancelled;
                }
            }
            catch (Exception)
            {
                // The group is null when the exception came before it was created, for example
                // from the dialog or the layer check.
                if (tg != null)
                {
                    tg.RollBack();
                }
                // The exception itself is swallowed; only the Failed result reports it.
                result = Result.Failed;
            }

            return result;
        }


        /// <summary>
        /// 获取下一条边线编号
        /// </summary>
        private int GetAreaBoundaryId()
        {
            // Starts at 0, so an empty list, or one whose index numbers are all 0 or below, yields
            // 0.
            var id = 0;
            List<AreaBoundaryLine> ab = externalWallsWithLayersManager.GetAreaBoundaryLine(
                 CurrentLayer.Project.Id,
                 CurrentLayer.Id          
                 );
            // Keeps the largest IndexNumber; for stored numbers 3, 7 and 5 the result is 7.
            ab.ForEach(x => { if (x.IndexNumber > id) { id = x.IndexNumber; } });
            return id;
        }
        /// <summary>
        /// 排序函数：先对Y排序，选取最下面一条线，再这个基础上对x排序选取最左边的线条，再这条线条的左边线条
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private IList<CurveElement> BubbleSorting(Document doc)
        {
            // Lines in the active view, with legend component elements already removed by
            // GetModelCurves.
            IList<CurveElement> modelCurves = this.GetModelCurves(doc);
            var count = modelCurves.Count;
            //对直线进行排序，最小的放在左边            
            //冒泡排序，先对Y排序，选取最下面一条线，再这个基础上对x排序选取最左边的线条，再这条线条的左边线条
            for (int i = 0; i <= count && count > 0; i++)
            {
                // Compares each neighbouring pair j and j+1 and swaps them in place. The enclosing
                // loop makes count + 1 passes when the list is non-empty and none when it is
                // empty.
                for (int j = 0; j < count - i - 1; j++)
                {
                    {
                        //判断这两条直线的Y坐标，哪个更小
                        var firstEndPointY = modelCurves[j].GeometryCurve.GetEndPoint(1).Y;
                        // Both endpoints of each line in the pair are read, because a line may be
                        // drawn in either direction.
                        var firstStartPointY = modelCurves[j].GeometryCurve.GetEndPoint(0).Y;

                        var secondEndPointY = modelCurves[j + 1].GeometryCurve.GetEndPoint(1).Y;
                        var secondStartPointY = modelCurves[j + 1].GeometryCurve.GetEndPoint(0).Y;
                        // Lowest Y among the four endpoints of the pair. For example, a first line
                        // with Y going 5 to 10 and a second line at Y 2 give 2; not all four are
                        // within 0.01 of 2, so the else branch compares 2 with the first line's
                        // end Y of 10 and swaps.
                        var sortResult = Math.Min(Math.Min(firstEndPointY, firstStartPointY), Math.Min(secondEndPointY, secondStartPointY));
                        //y坐标相同
                        if (Math.Abs(sortResult - firstEndPointY) < 0.01 && Math.Abs(sortResult - firstStartPointY) < 0.01 && Math.Abs(sortResult - secondEndPointY) < 0.01 && Math.Abs(sortResult - secondStartPointY) < 0.01)
                        {
                            //若X轴也相同，对X轴进行排序
                            var firstEndPointx = modelCurves[j].GeometryCurve.GetEndPoint(1).X;
                            // Reached only when all four endpoints lie within 0.01 of the lowest
                            // Y, meaning both lines are horizontal at about the same height; the
                            // order is then decided on X.
                            var firstStartPointx = modelCurves[j].GeometryCurve.GetEndPoint(0).X;

                            var secondEndPointx = modelCurves[j + 1].GeometryCurve.GetEndPoint(1).X;
                            var secondStartPointx = modelCurves[j + 1].GeometryCurve.GetEndPoint(0).X;
                            //取出x轴最小的值作为index比较的第一个标准
                            var firstSortResult = Math.Min(Math.Min(firstEndPointx, firstStartPointx), Math.Min(secondEndPointx, secondStartPointx));
                            if (firstSortResult != firstEndPointx)
                            {
                                //交换   
                                var temp = modelCurves[j];
                                // Swap by index in the list returned from GetModelCurves.
                                modelCurves[j] = modelCurves[j + 1];
                                modelCurves[j + 1] = temp;
                            }
                        }
                        else if (sortResult != firstEndPointY)
                        {
                            //[Swap]                
                            var temp = modelCurves[j];
                            // Swap whenever the lowest Y is not exactly the first line's end-point
                            // Y. A first line drawn from Y 3 down to Y 1 has its end at the
                            // minimum and stays in place.
                            modelCurves[j] = modelCurves[j + 1];
                            modelCurves[j + 1] = temp;
                        }
                    }
                }
            }
            // The same list object that GetModelCurves returned, now reordered in place.
            return modelCurves;
        }
        /// <summary>
        /// 获取墙关联数据
        /// </summary>
        /// <param name="modelCurves"></param>
        /// <returns></returns>
        private List<WallExtraData> GetWallExtraDataList(IList<CurveElement> modelCurves)
        {
            // One WallExtraData per curve-located element, in the sorted order; other elements add
            // nothing.
            List<WallExtraData> exteriorWallDatas = new List<WallExtraData>();
            foreach (CurveElement item in modelCurves)
            {
                // The location is matched by its type name, so only elements whose Location is a
                // LocationCurve are converted.
                if (item.Location.ToString() == "Autodesk.Revit.DB.LocationCurve")
                {
                    var exteriorWallData = new WallExtraData();
                    // Short lines (Length under 100) whose start and end X agree within 0.001
                    // after rounding to 5 decimals count as vertical. The lower point takes the
                    // smaller Y and the upper point the larger, while their X values come from the
                    // start and end respectively.
                    if (item.GeometryCurve.Length < 100 && Math.Abs(Math.Round(item.GeometryCurve.GetEndPoint(0).X, 5) - Math.Round(item.GeometryCurve.GetEndPoint(1).X, 5)) < 0.001)
                    {

                        exteriorWallData.LowerOrLeftPt = new XYZ(item.GeometryCurve.GetEndPoint(0).X, Math.Min(item.GeometryCurve.GetEndPoint(0).Y, item.GeometryCurve.GetEndPoint(1).Y), 0);
                        exteriorWallData.HigherOrRightPt = new XYZ(item.GeometryCurve.GetEndPoint(1).X, Math.Max(item.GeometryCurve.GetEndPoint(0).Y, item.GeometryCurve.GetEndPoint(1).Y), 0);
                    }
                    else if (item.GeometryCurve.Length < 100)
                    {

                        // Other short lines are ordered along X. A line from (5,2) to (1,2) gives
                        // LowerOrLeftPt (1,2) and HigherOrRightPt (5,2), with each Y taken from
                        // the start and end point respectively.
                        exteriorWallData.LowerOrLeftPt = new XYZ(Math.Min(item.GeometryCurve.GetEndPoint(0).X, item.GeometryCurve.GetEndPoint(1).X), item.GeometryCurve.GetEndPoint(0).Y, 0);
                        exteriorWallData.HigherOrRightPt = new XYZ(Math.Max(item.GeometryCurve.GetEndPoint(0).X, item.GeometryCurve.GetEndPoint(1).X), item.GeometryCurve.GetEndPoint(1).Y, 0);
                    }
                    else
                    {
                        // Lines with Length of 100 or more keep their drawn start and end as lower
                        // and higher points.
                        exteriorWallData.LowerOrLeftPt = new XYZ(item.GeometryCurve.GetEndPoint(0).X, item.GeometryCurve.GetEndPoint(0).Y, 0);
                        exteriorWallData.HigherOrRightPt = new XYZ(item.GeometryCurve.GetEndPoint(1).X, item.GeometryCurve.GetEndPoint(1).Y, 0);
                    }
                    // Both points are built with Z 0; the curve's own endpoint heights go into
                    // Bottom and Top instead.
                    exteriorWallData.Bottom = item.GeometryCurve.GetEndPoint(0).Z;
                    exteriorWallData.Top = item.GeometryCurve.GetEndPoint(1).Z;
                    // Direction always runs from the curve's drawn start to its end, even when the
                    // two points were reordered above.
                    exteriorWallData.Direction = (item.GeometryCurve.GetEndPoint(1) - item.GeometryCurve.GetEndPoint(0)).Normalize();
                    // The curve's own length is kept, not the distance between the rebuilt points.
                    exteriorWallData.Length = item.GeometryCurve.Length;
                    exteriorWallDatas.Add(exteriorWallData);
                }
            }
            return exteriorWallDatas;
        }

        #region 生成面积边界线
        /// <summary>
        /// For each wall data entry in order, creates one line and one record, places a helper wall
        /// on the line and collects block data in per-call dictionaries. Afterwards it deletes the
        /// helper walls and the helper type and passes all records to the manager.
        /// </summary>
        private void CreateLines(List<WallExtraData> exteriorWallDatas, int index)
        {

            // 存储面积边界线数据
            List<AreaBoundaryLine> areaBoundaryDetailLenList = new List<AreaBoundaryLine>();

            //创建的显示区块的辅助线            
            Dictionary<string, WallExtraData> blockFirstWallDatas = new Dictionary<string, WallExtraData>();

            // Same document that ExecuteInternal checked, read again through the UI application.
            var doc = uiapp.ActiveUIDocument.Document;
            // A document with this exact title is refused before any change is made, so no records
            // are passed to the manager.
            if (doc.Title == "无标题_族1.rfa")
            {
                MessageService.Instance.ShowMessage("族文件不支持该操作，请新建项目再做此操作", "提示");
                return;
            }

            //记录设置层高后重置的墙体信息
            Dictionary<string, WallExtraData> changeWalls = new Dictionary<string, WallExtraData>();

            // Every wall type in the document. The First calls below throw
            // InvalidOperationException when there is none, which ExecuteInternal's catch turns
            // into a rollback and Failed.
            var wallTypes = new FilteredElementCollector(doc).OfClass(typeof(WallType)).Cast<WallType>().ToList();
            var fuZhuWallType = wallTypes.First();
            //创建一个临时白模墙；
            Wall tempWall = null;
            // Collects the id of each helper wall placed below so that all of them can be deleted
            // in one call after the loop.
            var helperWalls = new List<ElementId>();
            //创建白模墙类型 
            IList<WallType> whiteWallTypesList = new List<WallType>();
            // The helper type name is made from the layer name, so each layer gets its own type
            // name.
            var whiteWallName = CurrentLayer.LayerName + "-0-" + "设备层高度";
            // The type is duplicated only when no wall type with that name exists yet; otherwise
            // the existing one is reused.
            if (wallTypes.Where(u => u.Name == whiteWallName).Count() <= 0)
            {                
                // The helper type is made in its own transaction, as every change below.
                using (Transaction trans = new Transaction(doc, "创建面积边界线"))
                {
                    trans.Start();
                    // The first wall type of Basic kind serves as the template; First throws if
                    // there is none.
                    var basewal = wallTypes.First(u => u.Kind == WallKind.Basic);
                    var twalltype = basewal.Duplicate(whiteWallName) as WallType;
                    // 获取墙的相关结构信息
                    CompoundStructure twallStructure = twalltype.GetCompoundStructure();
                    // The first core layer's width is set to 0, making every helper wall of this
                    // type zero-thick.
                    var twalllayerId = twallStructure.GetFirstCoreLayerIndex();
                    twallStructure.SetLayerWidth(twalllayerId, 0);
                    twalltype.SetCompoundStructure(twallStructure);
                    // These shared names are later looked up as parameters on each helper wall (a
                    // family document adds them; a project's wall types may lack them, and the values
                    // below are then not set).
                    doc.FamilyManager?.NewParameter("常量名称", BuiltInParameterGroup.PG_DATA, ParameterType.Length, false);
                    doc.FamilyManager?.NewParameter("参照名称", BuiltInParameterGroup.PG_DATA, ParameterType.Length, false);
                    doc.FamilyManager?.NewParameter("关联参数1", BuiltInParameterGroup.PG_DATA, ParameterType.Length, true);
                    doc.FamilyManager?.NewParameter("关联参数2", BuiltInParameterGroup.PG_DATA, ParameterType.Length, true);
                    // Added to the local list so that the lookups by name below find it without
                    // collecting the types again.
                    wallTypes.Add(twalltype);
                    trans.Commit();
                }
            }
            // The helper type is queued for deletion after the loop, whether it was created here
            // or already existed.
            whiteWallTypesList.Add(wallTypes.Where(u => u.Name == whiteWallName).FirstOrDefault());

            //遍历存储每一个块体的两条线的数据        
            for (int i = 0; i < exteriorWallDatas.Count; i++)
            {
                // The index is queried again from the manager for each line; the records built in
                // this loop reach the manager only after the loop ends.
                var index1 = GetAreaBoundaryId();
                var exteriorWallData1 = exteriorWallDatas[i];
                Line line;

                using (Transaction trans = new Transaction(doc, "创建面积边界线"))
                {
                    trans.Start();
                    // Both points are flattened to Z 0 before the line is built.
                    XYZ p0 = new XYZ(exteriorWallData1.LowerOrLeftPt.X, exteriorWallData1.LowerOrLeftPt.Y, 0);
                    XYZ p1 = new XYZ(exteriorWallData1.HigherOrRightPt.X, exteriorWallData1.HigherOrRightPt.Y, 0);
                    // Line.CreateBound throws when the two points are closer than Revit's
                    // short-curve tolerance, and the exception surfaces in ExecuteInternal's
                    // catch.
                    line = Line.CreateBound(p0, p1);
                    ModelCurveArray curveArray = new ModelCurveArray();
                    // A new sketch plane is made for each line from the active view's direction
                    // and origin.
                    Plane geomPlane = Plane.CreateByNormalAndOrigin(uiapp.ActiveUIDocument.Document.ActiveView.ViewDirection, uiapp.ActiveUIDocument.Document.ActiveView.Origin);
                    SketchPlane sketch = SketchPlane.Create(uiapp.ActiveUIDocument.Document, geomPlane);
                    ModelCurve myCurve;              
                    // IsUsedToArea picks between an area boundary line, which needs the active
                    // view to be a ViewPlan, and a plain model curve.
                    if (this.IsUsedToArea)
                    {
                        myCurve = uiapp.ActiveUIDocument.Document.Create.NewAreaBoundaryLine(sketch, line, uiapp.ActiveUIDocument.Document.ActiveView as ViewPlan);
                    }
                    else
                    {
                        myCurve = uiapp.ActiveUIDocument.Document.Create.NewModelCurve(line, sketch);
                    }
               
                    // The record stores the new curve's element id, the looked-up index and the
                    // rebuilt endpoints. The wall fields are set to -1 and IsBlockLine to false.
                    areaBoundaryDetailLenList.Add(new AreaBoundaryLine()
                    {
                        CurLayer = CurrentLayer,
                        CurLegendComponent = null,
                        Id = myCurve.Id.IntegerValue,
                        IndexNumber = index1,
                        LineLength = exteriorWallData1.Length,
                        EndPointX = exteriorWallData1.HigherOrRightPt.X,
                        EndPointY = exteriorWallData1.HigherOrRightPt.Y,
                        EndPointZ = exteriorWallData1.HigherOrRightPt.Z,
                        StartPointX = exteriorWallData1.LowerOrLeftPt.X,
                        StartPointY = exteriorWallData1.LowerOrLeftPt.Y,
                        StartPointZ = exteriorWallData1.LowerOrLeftPt.Z,
                        DirectionX = exteriorWallData1.Direction.X,
                        DirectionY = exteriorWallData1.Direction.Y,
                        DirectionZ = exteriorWallData1.Direction.Z,
                        IsBlockLine = false,
                        RevitWallId = -1,
                        WallLength = -1,
                        RevitWallTypeId = -1,
                        IsCreatedWhenCreateModel = false
                    });                 
                    trans.Commit();
                }
                // The window title is updated only when the index is a multiple of 3 and the line
                // is shorter than 1000. For index 9 and length 500, the title shows 3 lines
                // created (9 / 3 by integer division) and a length of 500.
                if (index1 % 3 == 0)
                {
                    if (exteriorWallData1.Length < 1000)
                    {
                        this.wind.Title = this.CommandExecuteName + "(当前层已创建" + index1 / 3 + "个边框线，本条线长" + exteriorWallData1.Length + "mm)";
                    }
                }

                // The helper wall is placed in its own transaction, committed before any of its
                // parameters are edited.
                using (Transaction trans = new Transaction(doc, "创建面积边界线"))
                {
                    //如果存在该白模墙类型,放置白膜墙            
                    trans.Start();
                    // Forced modal failure handling is switched on for this transaction's
                    // failures.
                    var tblo = trans.GetFailureHandlingOptions();
                    tblo.SetForcedModalHandling(true);
                    trans.SetFailureHandlingOptions(tblo);

                    // A family document returns here mid-loop; the using block disposes the
                    // uncommitted transaction, and the records and cleanup after the loop are
                    // skipped.
                    if (doc.IsFamilyDocument)
                    {
                        MessageService.Instance.ShowMessage("族文件不支持该操作，请新建项目再做此操作", "提示");
                        return;
                    }

                    // The helper wall follows the same line on the active view's level, with
                    // height 1000, offset 0, no flip and not structural.
                    tempWall = Wall.Create(uiapp.ActiveUIDocument.Document, line, wallTypes.First(u => u.Name == whiteWallName).Id, uiapp.ActiveUIDocument.Document.ActiveView.GenLevel.Id, 1000, 0, false, false);                   
                    helperWalls.Add(tempWall.Id);

                    trans.Commit();
                }
                // A second transaction writes the layer and point heights onto the helper wall and
                // sorts it into one of three branches.
                using (Transaction trans = new Transaction(doc, "修改墙"))
                {
                    //放置白模墙成功，设置宽度和高度
                    trans.Start();
                    var tblo = trans.GetFailureHandlingOptions();
                    tblo.SetForcedModalHandling(true);
                    trans.SetFailureHandlingOptions(tblo);
                    // Each parameter is looked up by name on the placed wall; when the wall has no
                    // such parameter, the null-conditional call skips the write.
                    var layerBottomParameter = doc.GetElement(tempWall.Id).LookupParameter("常量名称");                    
                    
                    layerBottomParameter?.SetValueString(CurrentLayer.LayerBottomValue.ToString());
                    var layerTopParameter = doc.GetElement(tempWall.Id).LookupParameter("参照名称");                   
                    layerTopParameter?.SetValueString(CurrentLayer.LayerTopValue.ToString());

                    var lowerPointZParameter = doc.GetElement(tempWall.Id).LookupParameter("关联参数1");                    
                    // The point Z values are 0 here, because GetWallExtraDataList builds both
                    // points at Z 0.
                    lowerPointZParameter?.SetValueString(exteriorWallData1.LowerOrLeftPt.Z.ToString());
                    var higherPointZParameter = doc.GetElement(tempWall.Id).LookupParameter("关联参数2");                    
                    higherPointZParameter?.SetValueString(exteriorWallData1.HigherOrRightPt.Z.ToString());

                    // Unconnected height, also looked up by name and only written in the first two
                    // branches.
                    var unconnectedHeightParameter = doc.GetElement(tempWall.Id).LookupParameter("无连接高度");                   

                    //特殊情况处理，对已经放置的墙进行修改
                    //处理白模墙墙底高于楼层的问题
                    
                    if (CurrentLayer.LayerBottomValue == exteriorWallData1.LowerOrLeftPt.Z)
                    {                       
                        // Because LowerOrLeftPt.Z is 0, this branch is taken when LayerBottomValue
                        // is exactly 0. The height is set to top minus bottom; for bottom 0 and
                        // top 3000 it becomes "3000".
                        unconnectedHeightParameter?.SetValueString((CurrentLayer.LayerTopValue - CurrentLayer.LayerBottomValue).ToString());
                        //获得墙的信息
                        WallExtraData wallExtraData = new WallExtraData();
                        //底高度和顶高度单位统一
                        wallExtraData.Top = CurrentLayer.LayerTopValue;
                        wallExtraData.Bottom = CurrentLayer.LayerBottomValue;
                        wallExtraData.Direction = (exteriorWallData1.HigherOrRightPt - exteriorWallData1.LowerOrLeftPt).Normalize();
                        wallExtraData.HigherOrRightPt = exteriorWallData1.HigherOrRightPt;
                        wallExtraData.LowerOrLeftPt = exteriorWallData1.LowerOrLeftPt;
                        wallExtraData.Length = exteriorWallData1.Length;
                        // Execution goes on only when FindWallDataInDicts' result compares equal
                        // to the original list entry. Otherwise continue leaves the using block
                        // without Commit, so this transaction's parameter edits are rolled back,
                        // while the helper wall committed earlier is still deleted after the loop.
                        bool whetherAddToDict = exteriorWallDatas[i] == FindWallDataInDicts(blockFirstWallDatas, wallExtraData);
                        if (!whetherAddToDict)
                        {
                            continue;
                        }
                        // The key is built from the helper wall's id, so each placed wall adds at
                        // most one entry.
                        blockFirstWallDatas.Add("block_wall_" + tempWall.Id, wallExtraData);

                        //修改墙类型      
                        var curveData = exteriorWallData1.LowerOrLeftPt.CreateLineWith(exteriorWallData1.HigherOrRightPt);
                        wallExtraData.CurveData = curveData;                    
                        // The type id recorded is the helper type's, which also forms part of the
                        // changeWalls key.
                        wallExtraData.WallTypeId = tempWall.GetTypeId();

                        var tblo1 = trans.GetFailureHandlingOptions();
                        tblo1.SetForcedModalHandling(true);
                        trans.SetFailureHandlingOptions(tblo1);

                        //根据值修改之前生成的白膜墙
                        var parameterst = doc.GetElement(tempWall.Id).LookupParameter("关联参数1");                        
                        // Relates the first point's height parameter to the layer bottom plus
                        // 1000; the write is skipped when the parameter is absent.
                        if (parameterst != null)
                        {
                            parameterst.SetValueString((CurrentLayer.LayerBottomValue + 1000).ToString());
                        }                        
                        (doc.GetElement(tempWall.Id).Location as LocationCurve).Curve = Line.CreateBound(exteriorWallData1.LowerOrLeftPt, exteriorWallData1.HigherOrRightPt);
                        // Regenerate makes the reassigned location curve current before
                        // tempWall.Location is read for the key below.
                        doc.Regenerate();                        

                        // Records the wall only when no entry with almost-equal endpoints is
                        // stored yet.
                        var instance3d = FindWallInDict(changeWalls, wallExtraData);
                        if (instance3d == null)
                        {
                            // The key joins the location curve's ToString text with the wall
                            // type's integer id.
                            changeWalls.Add((tempWall.Location as LocationCurve).Curve.ToString() + "____" + wallExtraData.WallTypeId.IntegerValue, wallExtraData);
                        }
                    }
                    else if (CurrentLayer.LayerTopValue == exteriorWallData1.HigherOrRightPt.Z)
                    {                       
                        // Reached when the bottom is not 0 and LayerTopValue is exactly 0, the Z
                        // of HigherOrRightPt. It mirrors the branch above but sets the second
                        // point parameter to the layer top minus 1000.
                        unconnectedHeightParameter?.SetValueString((CurrentLayer.LayerTopValue - CurrentLayer.LayerBottomValue).ToString());
                        WallExtraData wallExtraData = new WallExtraData();
                        //底高度和顶高度单位统一
                        wallExtraData.Top = CurrentLayer.LayerTopValue;
                        wallExtraData.Bottom = CurrentLayer.LayerBottomValue;
                        wallExtraData.Direction = (exteriorWallData1.HigherOrRightPt - exteriorWallData1.LowerOrLeftPt).Normalize();
                        wallExtraData.HigherOrRightPt = exteriorWallData1.HigherOrRightPt;
                        wallExtraData.LowerOrLeftPt = exteriorWallData1.LowerOrLeftPt;
                        wallExtraData.Length = exteriorWallData1.Length;
                        bool whetherAddToDict = exteriorWallDatas[i] == FindWallDataInDicts(blockFirstWallDatas, wallExtraData);
                        if (!whetherAddToDict)
                        {
                            continue;
                        }
                        // Same keying and skip rule as in the first branch.
                        blockFirstWallDatas.Add("block_wall_" + tempWall.Id, wallExtraData);

                        var curveData = exteriorWallData1.LowerOrLeftPt.CreateLineWith(exteriorWallData1.HigherOrRightPt);


                        wallExtraData.CurveData = curveData;                        
                        wallExtraData.WallTypeId = tempWall.GetTypeId();
                        var tblo1 = trans.GetFailureHandlingOptions();
                        tblo1.SetForcedModalHandling(true);
                        trans.SetFailureHandlingOptions(tblo1);
                        var parameterst = doc.GetElement(tempWall.Id).LookupParameter("关联参数2");                        
                        if (parameterst != null)
                        {
                            // Skipped when the wall has no such parameter.
                            parameterst.SetValueString((CurrentLayer.LayerTopValue - 1000).ToString());
                        }            
                        
                        (doc.GetElement(tempWall.Id).Location as LocationCurve).Curve = Line.CreateBound(exteriorWallData1.LowerOrLeftPt, exteriorWallData1.HigherOrRightPt);
                        // Regenerate so the location read for the changeWalls key reflects the
                        // reassigned curve.
                        doc.Regenerate();                        

                        var instance3d = FindWallInDict(changeWalls, wallExtraData);
                        if (instance3d == null)
                        {
                            changeWalls.Add((tempWall.Location as LocationCurve).Curve.ToString() + "____" + wallExtraData.WallTypeId.IntegerValue, wallExtraData);
                        }
                    }
                    else
                    {
                        #region 墙位置发生改变，需要修改墙类型信息
                        // Neither layer value matches a point height. The wall's height and
                        // location are left as placed, and only the block and change data are
                        // recorded.
                        WallExtraData wallExtraData = new WallExtraData();
                        //底高度和顶高度单位统一
                        wallExtraData.Top = CurrentLayer.LayerTopValue;
                        wallExtraData.Bottom = CurrentLayer.LayerBottomValue;
                        wallExtraData.Direction = (exteriorWallData1.HigherOrRightPt - exteriorWallData1.LowerOrLeftPt).Normalize();
                        wallExtraData.HigherOrRightPt = exteriorWallData1.HigherOrRightPt;
                        wallExtraData.LowerOrLeftPt = exteriorWallData1.LowerOrLeftPt;
                        wallExtraData.Length = exteriorWallData1.Length;
                        // Same equality rule as in the other branches; a mismatch skips the commit
                        // for this line.
                        bool whetherAddToDict = exteriorWallDatas[i] == FindWallDataInDicts(blockFirstWallDatas, wallExtraData);
                        if (!whetherAddToDict)
                        {
                            continue;
                        }
                        blockFirstWallDatas.Add("block_wall_" + tempWall.Id, wallExtraData);
                        wallExtraData.CurveData = exteriorWallData1.LowerOrLeftPt.CreateLineWith(exteriorWallData1.HigherOrRightPt);
                        wallExtraData.WallTypeId = tempWall.GetTypeId();
                        var instance3dWall = FindWallInDict(changeWalls, wallExtraData);
                        if (instance3dWall == null)
                        {
                            // Added under the same curve-text and type-id key as in the other
                            // branches.
                            changeWalls.Add((tempWall.Location as LocationCurve).Curve.ToString() + "____" + wallExtraData.WallTypeId.IntegerValue, wallExtraData);
                        }
                        #endregion
                    }
                    // Commits the parameter edits for lines that reached the end of their branch.
                    trans.Commit();
                }
            }
            // Helper walls are removed only after every line has been processed.
            using (Transaction trans = new Transaction(doc, "创建面积边界线"))
            {
                //删除白膜墙               
                trans.Start();
                // Every helper wall placed above is deleted.
                doc.Delete(helperWalls);
                trans.Commit();
            }
            using (Transaction trans = new Transaction(doc, "创建面积边界线"))
            {
                //删除临时白膜墙类型
                trans.Start();
                // The helper type is deleted after its walls, in a separate transaction.
                foreach (var item in whiteWallTypesList)
                {
                    doc.Delete(new List<ElementId>() { item.Id });
                
                }
                trans.Commit();
            }
                    
            // Records reach the manager only when the loop and both cleanup transactions finish;
            // an exception earlier leaves none stored for this run.
            this.externalWallsWithLayersManager.AddAreaBoundaryLine(areaBoundaryDetailLenList);
        }

        #region 面积边界辅助方法
        /// <summary>
        /// Returns null when an equal entry is already stored, and the passed data itself when the
        /// dictionary is empty or has no collinear entry. When it finds a collinear entry, it
        /// widens that entry to cover the new segment and returns the stored entry.
        /// </summary>
        private WallExtraData FindWallDataInDicts(Dictionary<string, WallExtraData> blockFirstWallDatas, WallExtraData exteriorWallData)
        {
            try
            {
                if (!blockFirstWallDatas.Any(i => i.Value.Equals(exteriorWallData)))
                {
                    if (blockFirstWallDatas.Any())
                    {
                        // Takes the first stored entry that the collinearity check accepts; a
                        // default pair with a null Value means none was found.
                        var collinearWall = blockFirstWallDatas.FirstOrDefault(wall => wall.Value.IsCollinearInCoordinatesOfWallWith(exteriorWallData));
                        if (collinearWall.Value != null)
                        {
                            XYZ newLowerOrLeft = collinearWall.Value.LowerOrLeftPt;
                            XYZ newHigherOrRight = collinearWall.Value.HigherOrRightPt;
                            double maxLen = collinearWall.Value.Length;
                            // When the stored lower point lies within distance of the new segment,
                            // the new segment's lower point replaces it.
                            if (newLowerOrLeft.IsNotBeyondDistanceToSegment(exteriorWallData.LowerOrLeftPt, exteriorWallData.HigherOrRightPt))
                            {
                                newLowerOrLeft = exteriorWallData.LowerOrLeftPt;
                            }

                            // The higher point is tested against the span built so far, which
                            // already includes any replaced lower point.
                            if (exteriorWallData.HigherOrRightPt.IsNotBeyondDistanceToSegment(newLowerOrLeft, newHigherOrRight))
                            {
                                newHigherOrRight = exteriorWallData.HigherOrRightPt;
                            }

                            // maxLen becomes the largest of the stored length and the two endpoint
                            // distances; stored length 10 and a lower-point shift of 12 give 12.
                            if (newLowerOrLeft.DistanceTo(exteriorWallData.LowerOrLeftPt) > maxLen)
                            {
                                maxLen = newLowerOrLeft.DistanceTo(exteriorWallData.LowerOrLeftPt);
                            }

                            if (newHigherOrRight.DistanceTo(exteriorWallData.HigherOrRightPt) > maxLen)
                            {
                                maxLen = newHigherOrRight.DistanceTo(exteriorWallData.HigherOrRightPt);
                            }

                            // The stored entry is changed in place, so its dictionary key stays
                            // the same while its geometry grows.
                            collinearWall.Value.LowerOrLeftPt = newLowerOrLeft;
                            collinearWall.Value.HigherOrRightPt = newHigherOrRight;
                            collinearWall.Value.Length = maxLen;
                            return collinearWall.Value;
                        }
                        return exteriorWallData;
                    }
                    else
                    {
                        return exteriorWallData;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e1)
            {
                // Any exception is shown in a message box and reported as null, which the caller
                // treats as a mismatch.
                MessageBox.Show(e1.ToString());
                return null;
            }
        }
        private WallExtraData FindWallInDict(Dictionary<string, WallExtraData> wallCollections, WallExtraData wall)
        {
            // Matches only when both endpoints are almost equal in the same order, so a wall
            // stored with its points swapped does not match.
            return wallCollections.Values.FirstOrDefault<WallExtraData>(wallData => wallData.LowerOrLeftPt.IsAlmostEqualTo(wall.LowerOrLeftPt) && wallData.HigherOrRightPt.IsAlmostEqualTo(wall.HigherOrRightPt));

        }
        #endregion

        #endregion


        #region 设置内外墙边界线
        /// <summary>
        /// True lets ExecuteInternal go on to create lines; false makes it return Failed before any
        /// transaction group starts.
        /// </summary>
        private bool JudgeAreaAllow()
        {
            // For a layer whose plan was never created, the user may export a filtered DXF plan
            // first; a successful export falls through to return true.
            if (CurrentLayer.LayerIsCreated == false)
            {
                var returnValue = MessageService.Instance.ShowMessage("该层平面图未创建，是否需要加载当前层平面图", "示例开发团队", MessageBoxButton.YesNo);
                if (returnValue == MessageBoxResult.Yes)
                {
                    var layerExportCom = App.Instance.Container.Resolve<BriraLin.RvtWrapper.RevitModel.ExportPlan.IDXFExportService>();
                    var dxfRelativePath = "/ExportDXFTempPath/";
                    var dxfRelativeName = "ExportDXFTemp.dxf";
                    // Exports the active document for the current layer to the fixed relative
                    // folder and file name.
                    var returnFlag = layerExportCom.ExportDxfAndFilter(uiapp.ActiveUIDocument.Document, dxfRelativePath, dxfRelativeName, CurrentLayer);
                    if (!returnFlag)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            else if (!System.IO.File.Exists(CurrentLayer.LayerCommonModelsPath) || CurrentLayer.LayerIsRevised)
            {
                // Also asks when the layer's common-models file is missing or the layer is marked
                // revised.
                var returnFlag = MessageService.Instance.ShowMessage(
                "当前层文件在本地不存在或配置已更新，需要重新加载楼层设置，是否继续？",
                "提示",
                MessageBoxButton.YesNo);

                if (returnFlag == MessageBoxResult.Yes)
                {
                    // This group runs on its own, since ExecuteInternal starts its group only
                    // after this check returns.
                    var tg1 = new TransactionGroup(uiapp.ActiveUIDocument.Document, "更新楼层设置数据");
                    tg1.Start();
                    var state = externalWallsWithLayersManager.UpdateBaseComponent(uiapp.ActiveUIDocument.Document, CurrentLayer);
                    tg1.Assimilate();
                    // When the update reports failure, its message is shown and execution falls
                    // through to the final return true.
                    bool bResult = state.IsSuccess;
                    if (!bResult)
                    {
                        MessageService.Instance.ShowMessage(
                        state.MessageResult,
                        "提示",
                        MessageBoxButton.OK);
                    }
                    else
                    {
                        // After a successful update the container's RegenerateCommand is run
                        // before the user is told.
                        var regenerateCommand = App.Instance.Container.Resolve<RegenerateCommand>();
                        regenerateCommand.ExecuteCommand();
                        MessageService.Instance.ShowMessage("已将当前层设置文件更新到最新配置", "提示");                        
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;

        }

        #endregion



        #region 内外墙面平面图排序以及数据
        /// <summary>
        /// 获取平面图数据
        /// </summary>
        private IList<CurveElement> GetModelCurves(Document doc)
        {           
            // Lines in the active view only, element types excluded; each is cast to CurveElement,
            // which throws for any element of another class.
            List<CurveElement> modelCurveList = new List<CurveElement>();
            IList<Element> modelCurvesList = new FilteredElementCollector(doc, doc.ActiveView.Id).OfCategory(BuiltInCategory.OST_Lines).WhereElementIsNotElementType().Cast<Element>().ToList();
            foreach(Element item in modelCurvesList)
            {
                modelCurveList.Add((CurveElement)item);
            }
            // Legend components of the current document come from the model manager.
            var excLibrary = App.Instance.Container.Resolve<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>().GetCurrentLegendComponents(uiapp.ActiveUIDocument.Document);
            // Legend components are mapped to element ids through their unique id strings so they
            // can be excluded below.
            var legendComponentIds = excLibrary.Where(u => u.UniqueId != Guid.Empty).Select(u => doc.GetElement(u.UniqueId.ToString()).Id).ToList();
            // Only lines that are not legend components are kept for sorting.
            return modelCurveList.Where(u => !legendComponentIds.Contains(u.Id)).ToList();
        }
        #endregion

        #region 扩展方法

        /// <summary>
        /// 初始化组件数据
        /// </summary>
        private void GetLayerSetting()
        {
            //找到之前创建房间提交的外墙面积边界线
            var layerSettingJsonFileName = CurrentLayer.LayerCommonModelsFileName;
            // The path is passed to the manager below; the file name only decides whether to go
            // on.
            var layerSettingJsonFilePath = CurrentLayer.LayerCommonModelsPath;
            var supplement = "未生成当前层面积边界线，请先生成平面图或当前平面图文件已被删除，无法继续操作";
            // With no file name, the user is told and nothing is loaded; ExecuteInternal still
            // goes on to sort and create lines.
            if (string.IsNullOrEmpty(layerSettingJsonFileName))
            {
                MessageService.Instance.ShowMessage(supplement, "提示");
                return;
            }
            var view = this.uiapp.ActiveUIDocument.Document.ActiveView;
            // Loads the components from the layer file into the layer's boundary-line and legend
            // collections, using the active document and view.
            externalWallsWithLayersManager.InitializeLayerComponents(
                layerSettingJsonFilePath,
                CurrentLayer.AreaBoundaryLineCollections,
                CurrentLayer.LegendComponentCollections,
                uiapp.ActiveUIDocument.Document,
                view
                );
        }
        #endregion
    }
}
