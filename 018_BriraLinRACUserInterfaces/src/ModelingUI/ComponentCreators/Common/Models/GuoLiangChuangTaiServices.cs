using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.AutoLayoutManager;
using BriraLin.RAC.Core.DataEntity.ComponentDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Utilities;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// A wall and its doors, windows and holes.
    /// </summary>
    public class WallOpeningInfo
    {
        public ModelInstance Wall { get; set; }

        public IList<ModelInstanceWithOpeningInfo> Openings { get; set; }
    }

    /// <summary>
    /// What a lintel or sill layout covers: the openings of the walls, the rule it lays out by and
    /// the storey it is for (all storeys when none).
    /// </summary>
    public class GuoLiangChuangTaiAutoLayoutRequest
    {
        public IList<WallOpeningInfo> Walls { get; set; }

        public GuoLiangChuangTaiRuleData Rule { get; set; }

        public string LevelName { get; set; }
    }

    /// <summary>
    /// What the lintel and sill screens choose from in the project: its storeys, materials, wall
    /// thicknesses and opening widths, the rules of the component type laid out (the project's
    /// lintel rules, or its sill (压顶) rules) and the marks in use.
    /// </summary>
    public class ArchitectureUpdater
    {
        private readonly BaseCommonProvider _provider;

        public ArchitectureUpdater(BaseCommonProvider provider)
        {
            _provider = provider;
            LayoutComponentType = ComponentType.GuoLiang;
        }

        /// <summary>
        /// The component type laid out (lintels: GuoLiang; sills: YaDing).
        /// </summary>
        public ComponentType LayoutComponentType { get; set; }

        public IList<string> GetLevelNames()
        {
            return _provider.GetAllLayers().Select(l => l.Name).ToList();
        }

        public IList<string> GetMaterialNames()
        {
            return _provider.LocalLayoutResourceProvider.LayoutTypeMapMaterial.Values.ToList();
        }

        public IList<double> GetWallThicks()
        {
            return _provider.LocalLayoutResourceProvider.WallThickRange;
        }

        /// <summary>
        /// The widths (mm) of the walls' doors, windows and holes, smallest first.
        /// </summary>
        public IList<double> GetOpeningWidths()
        {
            return _provider.GetAllQiTiWallsInLayer(null)
                .SelectMany(w => _provider.GetDoorOrWindowWithInfoInWall(w).Select(o => Math.Round(GuoLiangChuangTaiArithmetic.OpeningWidth(_provider, w, o), 1)))
                .Distinct().OrderBy(v => v).ToList();
        }

        /// <summary>
        /// The project's rules of the type laid out; a project without any gets a first (empty)
        /// rule to fill in.
        /// </summary>
        public IList<GuoLiangChuangTaiRuleData> GuoLiangChuangTaiRuleDatas
        {
            get
            {
                IAutoLayoutDataManager data = _provider.ActiveModel == null ? null : _provider.ActiveModel.AutoLayoutDataManager;
                IList<GuoLiangChuangTaiRuleData> rules = data == null ? _ownRules
                    : LayoutComponentType == ComponentType.YaDing ? (data.YaDingRuleDatas ?? (data.YaDingRuleDatas = new List<GuoLiangChuangTaiRuleData>()))
                    : (data.GuoLiangRuleDatas ?? (data.GuoLiangRuleDatas = new List<GuoLiangChuangTaiRuleData>()));
                if (rules.Count == 0)
                {
                    rules.Add(new GuoLiangChuangTaiRuleData { RuleName = "规则1", IsSelected = true });
                }
                return rules;
            }
        }

        private readonly IList<GuoLiangChuangTaiRuleData> _ownRules = new List<GuoLiangChuangTaiRuleData>();

        /// <summary>
        /// The rule in use: the selected one, else the first.
        /// </summary>
        public GuoLiangChuangTaiRuleData CurrentGuoLiangChuangTaiRuleData
        {
            get
            {
                IList<GuoLiangChuangTaiRuleData> rules = GuoLiangChuangTaiRuleDatas;
                return rules.FirstOrDefault(r => r.IsSelected) ?? rules.First();
            }
        }

        public IList<string> QueryLayerNameList()
        {
            return GetLevelNames();
        }

        /// <summary>
        /// The marks of the project's components of the type laid out and of its rules.
        /// </summary>
        public IList<string> QueryBianHaoList()
        {
            IEnumerable<string> marks = GuoLiangChuangTaiRuleDatas.Select(r => r.BianHao);
            if (_provider.ModelComponentManager != null)
            {
                marks = marks.Concat(_provider.ModelComponentManager.GetComponentDefines(LayoutComponentType).Select(d => d.Name));
            }
            return marks.Where(m => !string.IsNullOrEmpty(m)).Distinct().OrderBy(m => m).ToList();
        }
    }

    /// <summary>
    /// The lintel and sill rules by their code (the component type's rule code).
    /// </summary>
    public class AutoLayoutRuleProvider
    {
        private readonly BaseCommonProvider _provider;

        public AutoLayoutRuleProvider(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The rule in use for the code (YaDing: the sill rules, else the lintel rules).
        /// </summary>
        public object GetGuoLiangChuangTaiRuleInfoByName(string ruleCode)
        {
            var updater = new ArchitectureUpdater(_provider)
            {
                LayoutComponentType = ruleCode == ComponentType.YaDing.RuleCode() ? ComponentType.YaDing : ComponentType.GuoLiang,
            };
            return updater.CurrentGuoLiangChuangTaiRuleData;
        }
    }

    /// <summary>
    /// The active document as the lintel and sill screens read it: its walls' openings, its
    /// walls, what the user selected before the command, and its transactions.
    /// </summary>
    public class DocumentContext
    {
        private readonly BaseCommonProvider _provider;

        public DocumentContext(BaseCommonProvider provider)
        {
            _provider = provider;
            AsyncTransaction = new AsyncTransaction(provider);
        }

        public AsyncTransaction AsyncTransaction { get; private set; }

        /// <summary>
        /// The walls (kind Wall) with their openings; none for other kinds.
        /// </summary>
        public IList<WallOpeningInfo> ReadOpenInfo(BriraLinComponentKind kind)
        {
            if (kind != BriraLinComponentKind.Wall)
            {
                return new List<WallOpeningInfo>();
            }
            return _provider.GetAllQiTiWallsInLayer(null)
                .Select(w => new WallOpeningInfo { Wall = w, Openings = _provider.GetDoorOrWindowWithInfoInWall(w) })
                .Where(w => w.Openings.Count > 0).ToList();
        }

        /// <summary>
        /// The walls of the project.
        /// </summary>
        public IList<ModelInstance> QueryOuterWalls()
        {
            return _provider.GetAllQiTiWallsInLayer(null);
        }

        /// <summary>
        /// The elements selected in the host when the command started.
        /// </summary>
        public IList<IElement> SelectedElements
        {
            get { return SelectionOfCommand.Elements; }
        }
    }

    /// <summary>
    /// The elements selected in the host when the running command started (the command sets them).
    /// </summary>
    public static class SelectionOfCommand
    {
        private static IList<IElement> elements = new List<IElement>();

        public static IList<IElement> Elements
        {
            get { return elements; }
            set { elements = value ?? new List<IElement>(); }
        }
    }

    /// <summary>
    /// Runs model changes in a transaction of the active document (in the one open, if any).
    /// </summary>
    public class AsyncTransaction
    {
        private readonly BaseCommonProvider _provider;

        public AsyncTransaction(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        public void Start(string name, Action action, int priority)
        {
            IDocument document = _provider.RevitModelMgr == null ? null : _provider.RevitModelMgr.Document;
            var host = document as BriraLin.RvtWrapper.DB.Document;
            if (host == null || host.RvtDocument.IsModifiable)
            {
                action();
                return;
            }
            ITransaction transaction = _provider.CreationApplication.NewTransaction(document, name);
            transaction.Start();
            action();
            transaction.Commit();
        }
    }

    /// <summary>
    /// Shows elements to the user (selects them in the host).
    /// </summary>
    public class SceneInteractor
    {
        public void ElementHighlight(IEnumerable<int> elementIds)
        {
            var uiDocument = Addins.RvtCommands.ComponentCreationCommands.RvtUtils.ActiveUIDocument;
            if (uiDocument != null)
            {
                uiDocument.Selection.SetElementIds(elementIds.Where(id => id > 0).Select(id => new Autodesk.Revit.DB.ElementId(id)).ToList());
            }
        }
    }

    /// <summary>
    /// The add-in's windows.
    /// </summary>
    public class WpfWindowHelper
    {
        /// <summary>
        /// Brings the add-in's window of that title to the front.
        /// </summary>
        public void ActivateChild(string title)
        {
            var application = System.Windows.Application.Current;
            if (application == null)
            {
                return;
            }
            application.Dispatcher.Invoke(new Action(() =>
            {
                var window = application.Windows.OfType<System.Windows.Window>().FirstOrDefault(w => w.Title == title);
                if (window != null)
                {
                    window.Activate();
                }
            }));
        }
    }

    /// <summary>
    /// Progress of the long layouts (written to the log).
    /// </summary>
    public class ProgressHelper
    {
        public IDisposable CreateProgressor(string message)
        {
            return new Progressor(message);
        }

        private class Progressor : IDisposable
        {
            private readonly string _message;

            public Progressor(string message)
            {
                _message = message;
                BriraLin.Log.LogUtil.Info(message);
            }

            public void Dispose()
            {
                BriraLin.Log.LogUtil.Info(_message + " 完成");
            }
        }
    }

    /// <summary>
    /// The lintel and sill layout: by the rule, each opening of a wall whose thickness and width
    /// lie in the rule's ranges gets a lintel (过梁, over doors, windows and holes) or a sill
    /// (压顶, under windows), as wide as the wall, as high as the rule's height and as long as the
    /// opening plus the rule's length at each end; it is made as a beam of the model and a
    /// component of the project under its wall.
    /// </summary>
    public class ModelingService
    {
        private readonly BaseCommonProvider _provider;

        public ModelingService(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// What the open screen does when it starts a layout mode (by openings, or by manual
        /// setting); each screen sets its own.
        /// </summary>
        public Action<LayoutMode> ModeStarted { get; set; }

        public void ManualSetting(string title)
        {
            Raise(LayoutMode.ManualSetting);
        }

        public void LayoutByOpening(string title)
        {
            Raise(LayoutMode.LayoutByOpening);
        }

        /// <summary>
        /// Lays out and makes the components of the request; callback gets how many were made, how
        /// many openings the request had and a message.
        /// </summary>
        public List<GuoLiangChuangTaiLayoutInfo> ExcuteAutoLayoutInFoService(GuoLiangChuangTaiAutoLayoutRequest request, ComponentType type, Action<int, int, string> callback)
        {
            List<GuoLiangChuangTaiLayoutInfo> infos = CreateLayoutInfoByAutoLayoutInfoRules(request, type).ToList();
            new AsyncTransaction(_provider).Start("布置" + type.RuleName(), () =>
            {
                InsertModelGuoLiangChuangTaiFromLayoutInfoSuccessOnRMenu(_provider, infos, type);
                SaveGuoLiang(infos);
            }, 1);
            int openings = request.Walls.Sum(w => w.Openings.Count);
            if (callback != null)
            {
                callback(infos.Count, openings, string.Format("共{0}个洞口, 布置{1}个{2}.", openings, infos.Count, type.RuleName()));
            }
            return infos;
        }

        /// <summary>
        /// The components the rule gives the request's openings (not yet made).
        /// </summary>
        public IList<GuoLiangChuangTaiLayoutInfo> CreateLayoutInfoByAutoLayoutInfoRules(GuoLiangChuangTaiAutoLayoutRequest request, ComponentType type)
        {
            var arithmetic = new GuoLiangChuangTaiArithmetic(_provider);
            return request.Walls.SelectMany(w => arithmetic.Layout(w, request.Rule, type, request.LevelName)).ToList();
        }

        /// <summary>
        /// Makes the beams and components of the layouts (BlockId: the beam's id).
        /// </summary>
        public void InsertModelGuoLiangChuangTaiFromLayoutInfoSuccessOnRMenu(IBaseCommonProvider provider, List<GuoLiangChuangTaiLayoutInfo> infos, ComponentType type)
        {
            IFamilySymbol baseSymbol = _provider.LocalLayoutResourceProvider.BeamSymbols().FirstOrDefault();
            if (baseSymbol == null)
            {
                throw new InvalidOperationException("模型中没有结构框架(梁)族, 请先载入梁族再布置" + type.RuleName() + ".");
            }
            for (int i = 0; i < infos.Count; i++)
            {
                GuoLiangChuangTaiLayoutInfo info = infos[i];
                IDocument document = info.Parent.Instance.Document;
                var level = document.GetElement(info.Parent.Instance.LevelId) as ILevel;
                string typeName = type.RuleName() + " " + BeamComponentCreator.Size(info.JieKuan, info.JieGao);
                ModelInstance component = BeamComponentCreator.Create(document, info.LayoutCurve, info.SelectComponent ?? baseSymbol, typeName,
                    info.JieKuan, info.JieGao, level, info.Parent, type, string.IsNullOrEmpty(info.BianHao) ? typeName : info.BianHao, info.Material,
                    _provider.ModelComponentManager, _provider.CreationApplication, _provider.FeetUtils);
                info.BlockId = component == null ? -1 : component.Instance.Id.IntegerValue;
                infos[i] = info;
            }
        }

        /// <summary>
        /// Keeps the components of the layouts' beams in the project (those the making added).
        /// </summary>
        public void SaveGuoLiang(List<GuoLiangChuangTaiLayoutInfo> infos)
        {
            BriraLin.Log.LogUtil.Info(string.Format("{0} lintel/sill components kept", infos.Count(i => i.BlockId > 0)));
        }

        /// <summary>
        /// Whether the active view is a plan.
        /// </summary>
        public bool CheckActiveViewIsPlan()
        {
            IDocument document = _provider.RevitModelMgr == null ? null : _provider.RevitModelMgr.Document;
            IView view = document == null ? null : document.ActiveView;
            return view != null && (view.ViewType == ViewType.FloorPlan || view.ViewType == ViewType.CeilingPlan || view.ViewType == ViewType.AreaPlan);
        }

        /// <summary>
        /// Draws a storey line (a detail line of the active plan the user picks two points for),
        /// marked with the storey's name; throws CancelCommandException when the user stops.
        /// </summary>
        public ExecuteResult DrawAnnontationLine(string levelName)
        {
            var uiDocument = Addins.RvtCommands.ComponentCreationCommands.RvtUtils.ActiveUIDocument;
            if (uiDocument == null)
            {
                return ExecuteResult.Failed;
            }
            try
            {
                Autodesk.Revit.DB.XYZ start = uiDocument.Selection.PickPoint("请选择层次线起点");
                Autodesk.Revit.DB.XYZ end = uiDocument.Selection.PickPoint("请选择层次线终点");
                using (var transaction = new Autodesk.Revit.DB.Transaction(uiDocument.Document, "绘制层次线"))
                {
                    transaction.Start();
                    var line = uiDocument.Document.Create.NewDetailCurve(uiDocument.Document.ActiveView, Autodesk.Revit.DB.Line.CreateBound(start, end));
                    var comments = line.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                    if (comments != null)
                    {
                        comments.Set(AnnotationMark + levelName);
                    }
                    transaction.Commit();
                }
                return ExecuteResult.Success;
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                throw new BriraLin.RAC.Common.Execption.CancelCommandException();
            }
        }

        /// <summary>
        /// Deletes the selected storey lines.
        /// </summary>
        public ExecuteResult DeleteAnnotationLine()
        {
            var uiDocument = Addins.RvtCommands.ComponentCreationCommands.RvtUtils.ActiveUIDocument;
            return uiDocument == null ? ExecuteResult.Failed
                : DeleteLines(uiDocument.Document, uiDocument.Selection.GetElementIds().Select(uiDocument.Document.GetElement));
        }

        /// <summary>
        /// Deletes the storey lines of the active view.
        /// </summary>
        public ExecuteResult DeleteAllAnnontationLine()
        {
            var uiDocument = Addins.RvtCommands.ComponentCreationCommands.RvtUtils.ActiveUIDocument;
            return uiDocument == null ? ExecuteResult.Failed
                : DeleteLines(uiDocument.Document, new Autodesk.Revit.DB.FilteredElementCollector(uiDocument.Document, uiDocument.Document.ActiveView.Id).OfClass(typeof(Autodesk.Revit.DB.DetailCurve)).ToElements());
        }

        private const string AnnotationMark = "层次线:";

        private static ExecuteResult DeleteLines(Autodesk.Revit.DB.Document document, IEnumerable<Autodesk.Revit.DB.Element> elements)
        {
            var ids = elements.Where(e => e is Autodesk.Revit.DB.DetailCurve).Where(e =>
            {
                var comments = e.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                return comments != null && comments.AsString() != null && comments.AsString().StartsWith(AnnotationMark);
            }).Select(e => e.Id).ToList();
            if (ids.Count == 0)
            {
                return ExecuteResult.Failed;
            }
            using (var transaction = new Autodesk.Revit.DB.Transaction(document, "删除层次线"))
            {
                transaction.Start();
                document.Delete(ids);
                transaction.Commit();
            }
            return ExecuteResult.Success;
        }

        private void Raise(LayoutMode mode)
        {
            Action<LayoutMode> handler = ModeStarted;
            if (handler != null)
            {
                handler(mode);
            }
        }
    }

    /// <summary>
    /// The rule arithmetic of lintels and sills (see ModelingService).
    /// </summary>
    public class GuoLiangChuangTaiArithmetic
    {
        private const double Tolerance = 0.5;
        private readonly BaseCommonProvider _provider;

        public GuoLiangChuangTaiArithmetic(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The opening's width along the wall (mm).
        /// </summary>
        public static double OpeningWidth(BaseCommonProvider provider, ModelInstance wall, ModelInstanceWithOpeningInfo opening)
        {
            ICurve curve = wall.LocationCurve;
            IBoundingBoxXYZ box = opening.ModelInstance.Instance.get_BoundingBox(null);
            if (curve == null || box == null)
            {
                return 0.0;
            }
            var along = new[]
            {
                new XYZ(box.Min.X, box.Min.Y, box.Min.Z), new XYZ(box.Max.X, box.Min.Y, box.Min.Z),
                new XYZ(box.Min.X, box.Max.Y, box.Min.Z), new XYZ(box.Max.X, box.Max.Y, box.Min.Z),
            }.Select(c => curve.Project(c).Parameter).ToList();
            double length = curve.Length * (along.Max() - along.Min()) / (curve.GetEndParameter(1) - curve.GetEndParameter(0));
            return provider.FeetUtils == null ? length * 304.8 : provider.FeetUtils.ToMm(length, 3);
        }

        /// <summary>
        /// Whether the rule covers a wall of that thickness and an opening of that width (mm).
        /// </summary>
        public static bool Covers(GuoLiangChuangTaiRuleData rule, double wallThickness, double openingWidth)
        {
            return rule != null && rule.Height > 0
                && rule.WallThickMore - Tolerance <= wallThickness && wallThickness <= rule.WallThickLess + Tolerance
                && rule.OpeningWideMore - Tolerance <= openingWidth && openingWidth <= rule.OpeningWideLess + Tolerance;
        }

        /// <summary>
        /// The lintels (GuoLiang) or sills (YaDing, windows only) of the wall's openings by the rule,
        /// on the storey named (any when none).
        /// </summary>
        public IList<GuoLiangChuangTaiLayoutInfo> Layout(WallOpeningInfo wall, GuoLiangChuangTaiRuleData rule, ComponentType type, string levelName)
        {
            var infos = new List<GuoLiangChuangTaiLayoutInfo>();
            if (!string.IsNullOrEmpty(levelName))
            {
                var layer = _provider.GetAllLayers().FirstOrDefault(l => l.Name == levelName);
                if (layer == null || wall.Wall.ComponentDef == null || wall.Wall.ComponentDef.LayerId != layer.Id)
                {
                    return infos;
                }
            }
            double thickness = _provider.GetWallWidth(wall.Wall);
            ICurve curve = wall.Wall.LocationCurve;
            var lintels = _provider as IGuoLiangChuangTaiProvider ?? new GuoLiangChuangTaiProvider
            {
                RevitModelMgr = _provider.RevitModelMgr, CreationApplication = _provider.CreationApplication,
                FeetUtils = _provider.FeetUtils, ModelComponentManager = _provider.ModelComponentManager,
            };
            foreach (ModelInstanceWithOpeningInfo opening in wall.Openings)
            {
                if (type == ComponentType.YaDing && opening.ModelInstance.ComponentType != ComponentType.Chuang)
                {
                    continue;
                }
                double width = OpeningWidth(_provider, wall.Wall, opening);
                if (!Covers(rule, thickness, width))
                {
                    continue;
                }
                IBoundingBoxXYZ box = opening.ModelInstance.Instance.get_BoundingBox(null);
                XYZ middle = curve.Evaluate(curve.Project(new XYZ((box.Min.X + box.Max.X) / 2.0, (box.Min.Y + box.Max.Y) / 2.0, box.Min.Z)).Parameter, false);
                double z = type == ComponentType.YaDing ? box.Min.Z : box.Max.Z;
                double rise = type == ComponentType.YaDing ? 0.0 : rule.Height;
                var at = new XYZ(middle.X, middle.Y, z);
                ICurve layoutCurve = lintels.GetLayoutCurve(curve, at, thickness, width + 2 * rule.Length, rise);
                XYZ end = layoutCurve.GetEndPoint(1);
                infos.Add(new GuoLiangChuangTaiLayoutInfo
                {
                    Parent = wall.Wall,
                    Wall = wall.Wall.Instance as IWall,
                    Opening = opening.ModelInstance,
                    JieKuan = thickness,
                    JieGao = rule.Height,
                    OutLenght = rule.Length,
                    Material = rule.Material,
                    BianHao = rule.BianHao,
                    LayoutCurve = layoutCurve,
                    IntersectPoint = at,
                    EndWidth = new XYZ(end.X - at.X, end.Y - at.Y, 0.0),
                    BlockId = -1,
                });
            }
            return infos;
        }
    }
}
