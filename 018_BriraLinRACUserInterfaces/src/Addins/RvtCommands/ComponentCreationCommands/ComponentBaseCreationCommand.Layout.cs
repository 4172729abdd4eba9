using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using IFamilyInstance = BriraLin.RvtWrapper.Core.DB.IFamilyInstance;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// The other half of a creation command as its family layouts use it: the document and its
    /// storeys' plan views (the spaces laid out in), the transactions of a layout, the instances
    /// placed and the record of the layout.
    /// </summary>
    public abstract partial class ComponentBaseCreationCommand<T>
    {
        private IList<LayoutSpace> _views;
        private TransactionGroup _transactionGroup;
        private Transaction _creationTransaction;
        private readonly IList<IFamilyInstance> _addedInstances = new List<IFamilyInstance>();
        private readonly FamilyCreationEntity<T> _familyCreationEntity = new FamilyCreationEntity<T>();
        private readonly CreationAppContext _appContext = new CreationAppContext();

        /// <summary>
        /// Whether the range of storeys can be set (some storey lies below ground).
        /// </summary>
        protected bool canRangeValue;

        /// <summary>
        /// The document the command works in.
        /// </summary>
        protected Document Document
        {
            get { return doc; }
        }

        /// <summary>
        /// The command's id: its class name.
        /// </summary>
        protected string CommandId
        {
            get { return GetType().Name; }
        }

        protected CreationAppContext AppContext
        {
            get { return _appContext; }
        }

        /// <summary>
        /// The spaces laid out in: the plan views of the document's levels, highest level first.
        /// </summary>
        protected IList<LayoutSpace> views
        {
            get
            {
                if (_views == null)
                {
                    _views = doc == null ? new List<LayoutSpace>()
                        : new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
                            .Where(v => !v.IsTemplate && v.GenLevel != null)
                            .Select(v => new LayoutSpace(v.Id, v.Name, v.GenLevel.Elevation * 304.8))
                            .OrderByDescending(v => v.GenerateLevel).ToList();
                }
                return _views;
            }
        }

        /// <summary>
        /// Whether the layout succeeded.
        /// </summary>
        protected bool IsSuccess { get; set; } = true;

        /// <summary>
        /// The instances placed by the layout.
        /// </summary>
        protected IList<IFamilyInstance> AddedInstances
        {
            get { return _addedInstances; }
        }

        /// <summary>
        /// The layout's transaction group (one undo step) and the transaction its instances are made in.
        /// </summary>
        protected TransactionGroup TransactionGroup
        {
            get { return _transactionGroup ?? (_transactionGroup = new TransactionGroup(doc, CommandId)); }
        }

        protected Transaction CreationTransaction
        {
            get { return _creationTransaction ?? (_creationTransaction = new Transaction(doc, CommandId)); }
        }

        protected FamilyCreationEntity<T> FamilyCreationEntity
        {
            get { return _familyCreationEntity; }
        }

        /// <summary>
        /// When the layout was made.
        /// </summary>
        protected DateTime CreationTime { get; } = DateTime.Now;

        /// <summary>
        /// The layouts made, by the kind of layout (the last first).
        /// </summary>
        protected static IList<FamilyCreationHistory> Histories { get; } = new List<FamilyCreationHistory>();

        protected void SaveFamilyCreationHistory(FamilyCreationHistory history)
        {
            Histories.Insert(0, history);
        }

        /// <summary>
        /// Each placed instance's layout info holds its offset from its host: the instances are moved
        /// by it (when they are to be).
        /// </summary>
        protected void WithOffsetMove(IList<T> infos)
        {
            foreach (var instance in AddedInstances)
            {
                var element = doc.GetElement(new ElementId(instance.Id.IntegerValue));
                var info = infos.OfType<IOffsetLayoutInfo>().FirstOrDefault();
                if (element == null || info == null || !info.NeedOffsetInfo || info.NormalOffset == 0) continue;
                ElementTransformUtils.MoveElement(doc, element.Id, new XYZ(0, 0, info.NormalOffset / 304.8));
            }
        }

        /// <summary>
        /// The placed instances are the space's (their level is its view's level).
        /// </summary>
        protected void AddInstancesToCorrectSpace(string spaceId)
        {
            var view = views.FirstOrDefault(v => v.ViewId.ToString() == spaceId);
            var plan = view == null ? null : doc.GetElement(view.ViewId) as ViewPlan;
            if (plan == null || plan.GenLevel == null) return;
            foreach (var instance in AddedInstances)
            {
                var element = doc.GetElement(new ElementId(instance.Id.IntegerValue));
                var level = element == null ? null : element.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM);
                if (level != null && !level.IsReadOnly) level.Set(plan.GenLevel.Id);
            }
        }

        /// <summary>
        /// The component types' updater (none: the types follow nothing), and what the layout runs
        /// when a symbol's properties change and when an instance is made.
        /// </summary>
        protected ComponentTypeUpdater ComponentTypeUpdater
        {
            get { return _modelComponentManager == null ? null : new ComponentTypeUpdater(_modelComponentManager); }
        }

        protected Action<FamilySymbol> FamilySymbolPropertyTrigger { get; set; }

        protected Action<object> FamilyCreatedTrigger { get; set; }
    }

    /// <summary>
    /// What the creation commands' windows draw from: the component types' delegates and the
    /// families they can place.
    /// </summary>
    public class CreationAppContext
    {
        public object ComponentTypeDelegateManager { get; set; }

        public object FamilyDataSource { get; set; }
    }

    /// <summary>
    /// A space a layout is made in: a plan view and its level's elevation (mm).
    /// </summary>
    public class LayoutSpace
    {
        public LayoutSpace(ElementId viewId, string viewName, double generateLevel)
        {
            ViewId = viewId;
            ViewName = viewName;
            GenerateLevel = generateLevel;
        }

        public ElementId ViewId { get; private set; }

        public string ViewName { get; private set; }

        public double GenerateLevel { get; private set; }
    }

    /// <summary>
    /// A layout info that carries an offset of its instance from its host.
    /// </summary>
    public interface IOffsetLayoutInfo
    {
        bool NeedOffsetInfo { get; }

        double NormalOffset { get; }
    }

    /// <summary>
    /// The instance being made: its layout info, the data it is made from, it, and its record.
    /// </summary>
    public class FamilyCreationEntity<T>
    {
        public T LayoutInfo { get; set; }

        public FamilyInstanceCreationData CreationInfo { get; set; }

        public IFamilyInstance FamilyInstance { get; set; }

        public FamilyCreationInfo FamilyCreationInfo { get; set; }
    }

    /// <summary>
    /// The component types' updater: a symbol's properties written into its types.
    /// </summary>
    public class ComponentTypeUpdater
    {
        private readonly BriraLin.RAC.Core.Core.ComponentManager.IModelComponentManager components;

        public ComponentTypeUpdater(BriraLin.RAC.Core.Core.ComponentManager.IModelComponentManager components)
        {
            this.components = components;
        }

        /// <summary>
        /// The component types of the symbol take its name.
        /// </summary>
        public void UpdateSymbol(FamilySymbol symbol)
        {
            foreach (var define in components.GetAllComponentDefines().Where(d => d.RvtId == symbol.UniqueId))
            {
                define.Name = symbol.Name;
            }
        }
    }

    /// <summary>
    /// What is told when an instance is made.
    /// </summary>
    public static class EventUpdator
    {
        public static event Action<object> Created;

        public static void CallEvents(object created)
        {
            var handler = Created;
            if (handler != null) handler(created);
        }
    }
}
