using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The calculation around the current instance: the model's components, the calculation this
    /// one belongs to and its sub calculations.
    /// </summary>
    public partial class CalculatorOptions
    {
        private CalculatorOptions _parent;

        /// <summary>Every component of the current model.</summary>
        public IList<ModelInstance> AllModelComponents
        {
            get { return CurrentModel.Instances; }
        }

        /// <summary>The components meeting the current one.</summary>
        public IList<ModelInstance> Components
        {
            get { return DbComponents; }
        }

        /// <summary>The data handed to the calculation: the components meeting the current one.</summary>
        public IEnumerable<object> GetDatas()
        {
            return DbComponents.Cast<object>().ToList();
        }

        /// <summary>The standard name of the current component (its define's name; empty without one).</summary>
        public string StandardName
        {
            get { return CurrentInstance == null || CurrentInstance.ComponentDef == null ? string.Empty : CurrentInstance.ComponentDef.Name ?? string.Empty; }
        }

        /// <summary>The calculator the calculation started from (none unless set).</summary>
        public object RootCalculator { get; set; }

        /// <summary>The project variables of the calculation.</summary>
        public ProjectVariables ProVars
        {
            get { return new ProjectVariables(); }
        }

        /// <summary>The component being calculated, as an entity.</summary>
        public ModelInstance ComponentEntity
        {
            get { return CurrentInstance; }
        }

        /// <summary>Every instance of the current model.</summary>
        public IList<ModelInstance> RevitOutModelInstances
        {
            get { return CurrentModel.Instances; }
        }

        /// <summary>The reinforcement instances of the model (this product keeps none as components).</summary>
        public IList<ModelInstance> OutModelRebars
        {
            get { return new List<ModelInstance>(); }
        }

        /// <summary>The components selected with the current one (those that meet it).</summary>
        public IList<ModelInstance> SelectedComponents
        {
            get { return DbComponents; }
        }

        /// <summary>The components to deduct from the current one (those that meet it).</summary>
        public IList<ModelInstance> DeductionModelInstances
        {
            get { return DbComponents; }
        }

        /// <summary>The configured constants of the calculation (the current component's values).</summary>
        public ConstantConfiguration ConstantConfig
        {
            get { return new ConstantConfiguration(CurrentInstance); }
        }

        /// <summary>The component being calculated.</summary>
        public ModelInstance CurrentComponent
        {
            get { return CurrentInstance; }
        }

        /// <summary>The Id of the component being calculated (Guid.Empty without one).</summary>
        public System.Guid BuildElementId
        {
            get { return CurrentInstance == null ? System.Guid.Empty : CurrentInstance.Id; }
        }

        /// <summary>The current component's named value as a number, or null when it has none.</summary>
        public double? GetParameterFloat(string name)
        {
            return CurrentInstance == null || CurrentInstance.GetNamedValue(name) == null
                ? (double?)null : CurrentInstance.GetNamedNumber(name);
        }

        /// <summary>The current component's named value as a number (0 when it has none).</summary>
        public double this[string name]
        {
            get { return CurrentInstance == null ? 0.0 : CurrentInstance.GetNamedNumber(name); }
        }

        /// <summary>The component being calculated.</summary>
        public ModelInstance ThisCompoent
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        /// <summary>The component being calculated.</summary>
        public ModelInstance CurComponent
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        /// <summary>The components of the model that meet the current one.</summary>
        public IList<ModelInstance> DbComponents
        {
            get { return CurrentModel.GetIntersectComponents(CurrentInstance); }
        }

        /// <summary>
        /// The results handed in: one per component meeting the current one (see SubCalculatorType).
        /// </summary>
        public IList<InterResult> Inputs
        {
            get { return SubCalculatorType.Cast<InterResult>().ToList(); }
        }

        /// <summary>The id of the element the current one is trimmed by (the deducted one's), or null.</summary>
        public string TrimId
        {
            get { return DeductInstance == null ? null : DeductInstance.BackendAsscociateElementId; }
        }

        private DB.Property3d.IntergerParam _intergerParam = DB.Property3d.IntergerParam.One;


        /// <summary>The piece deducted from, as a 3D wall piece (the current instance).</summary>
        public object OriginSource
        {
            get { return CurrentInstance; }
        }

        /// <summary>The integer parameter of the deduction (One unless set).</summary>
        public DB.Property3d.IntergerParam IntergerParam
        {
            get { return _intergerParam; }
            set { _intergerParam = value; }
        }

        /// <summary>The component being calculated (its own instance).</summary>
        public ModelInstance MyComponentInstance
        {
            get { return CurrentInstance; }
        }

        /// <summary>The components meeting the current one.</summary>
        public IList<ModelInstance> ComponentInstances
        {
            get { return DbComponents; }
        }

        /// <summary>The components meeting the current one by the id of their element.</summary>
        public IDictionary<string, ModelInstance> InstanceCcidMap
        {
            get
            {
                var map = new Dictionary<string, ModelInstance>();
                foreach (var c in DbComponents.Where(c => c.BackendAsscociateElementId != null))
                {
                    map[c.BackendAsscociateElementId] = c;
                }
                return map;
            }
        }

        private CalculationProcess _calcOptProc;

        /// <summary>The element of the component deducted (null without one).</summary>
        public RvtWrapper.Core.DB.IElement Target
        {
            get { return DeductInstance == null ? null : DeductInstance.Instance; }
        }

        /// <summary>The volume of the current component's solid, in mm³.</summary>
        public double Volume
        {
            get
            {
                var solid = CurrentInstance == null || CurrentInstance.Instance == null ? null : CurrentInstance.Solid;
                return solid == null ? 0.0 : solid.Volume * MmPerFoot * MmPerFoot * MmPerFoot;
            }
        }

        /// <summary>The current component's values by name.</summary>
        public NamedValueDictionary Properties
        {
            get { return new NamedValueDictionary(CurrentInstance); }
        }

        /// <summary>The component being calculated.</summary>
        public object CurrentConponent
        {
            get { return CurrentInstance; }
        }

        /// <summary>The process of the calculation: its totals and the messages it gives.</summary>
        public CalculationProcess CalcOptProc
        {
            get { return _calcOptProc ?? (_calcOptProc = new CalculationProcess()); }
        }

        /// <summary>The current instance's section (sketch) values by name.</summary>
        public CadSection Cad
        {
            get { return new CadSection(CurrentInstance); }
        }

        /// <summary>The room the current instance is in: the components in it.</summary>
        public RoomComponents Room
        {
            get
            {
                var rooms = Rooms;
                var inRoom = rooms.SelectMany(CurrentModel.GetIntersectComponents).GroupBy(c => c.Id).Select(g => g.First()).ToList();
                return new RoomComponents(inRoom);
            }
        }

        /// <summary>The deduction option: the component deductions are calculated for.</summary>
        public DeductionOption Option
        {
            get { return new DeductionOption(this); }
        }

        /// <summary>The instance a deduction is for (the current instance).</summary>
        public ModelInstance DebectInstance
        {
            get { return CurrentInstance; }
        }

        /// <summary>The first room that meets the current component, or null.</summary>
        public ModelInstance RoomInstance
        {
            get { return Rooms.FirstOrDefault(); }
        }

        /// <summary>The custom groups of the components meeting the current one: B1 its walls, B2 all.</summary>
        public CustomGroups Customs
        {
            get { return new CustomGroups(DbComponents); }
        }

        /// <summary>The rooms that meet the current component.</summary>
        public IList<ModelInstance> Rooms
        {
            get { return DbComponents.Where(c => c.ComponentType == DB.Component.Types.ComponentType.FangJian).ToList(); }
        }

        /// <summary>The components meeting the current one that any of the selectors picks.</summary>
        public IList<ModelInstance> GetFilterComponents(IEnumerable<System.Func<ModelInstance, bool>> selectors)
        {
            var list = selectors == null ? new List<System.Func<ModelInstance, bool>>() : selectors.ToList();
            return DbComponents.Where(c => list.Any(s => s(c))).ToList();
        }

        /// <summary>The components of the kind meeting the current one that the condition picks.</summary>
        public IList<T> GetFilterComponents<T>(System.Func<T, bool> condition) where T : ModelInstance
        {
            return DbComponents.OfType<T>().Where(condition).ToList();
        }

        /// <summary>The object a deduction is handed as input (none unless set).</summary>
        public object inputObj { get; set; }

        /// <summary>The second object a deduction is handed as input (none unless set).</summary>
        public object inputObj2 { get; set; }

        /// <summary>The components handed in: those that meet the current one.</summary>
        public InputComponents InputComponentCollection
        {
            get { return new InputComponents(DbComponents); }
        }

        /// <summary>The context of the calculation.</summary>
        public CalculationContext Context
        {
            get { return new CalculationContext(this); }
        }

        /// <summary>
        /// The options of the calculation this one is part of (these options when it stands alone).
        /// </summary>
        public CalculatorOptions ParentCalculatorOptions
        {
            get { return _parent ?? this; }
            set { _parent = value; }
        }

        /// <summary>
        /// The sub calculations: for each component meeting the current instance, its result of the
        /// property being calculated (a new one when it has none), listing the component.
        /// </summary>
        public IList<object> SubCalculatorType
        {
            get
            {
                var name = PropertyItem == null ? null : PropertyItem.Name;
                return CurrentModel.GetIntersectComponents(CurrentInstance).Select(c =>
                {
                    var result = name == null || c.AnalysisStatus == null ? null : c.AnalysisStatus.GetResult(name);
                    var sub = result == null ? new InterResult() : new InterResult(result);
                    sub.Instance = c;
                    sub.ComponentInstances.Add(c);
                    return (object)sub;
                }).ToList();
            }
        }
    }

    /// <summary>
    /// The process of a calculation: what one component takes from another, and the messages given
    /// beside the results.
    /// </summary>
    public class CalculationProcess
    {
        public CalculationProcess()
        {
            MoreResult = new List<object>();
        }

        /// <summary>The messages given beside the results.</summary>
        public List<object> MoreResult { get; private set; }

        /// <summary>
        /// What the component takes from the host: one result whose value is the area (mm²) of the
        /// largest face of their common solid (none when they do not overlap).
        /// </summary>
        public List<InterResult> DedcutTotalData(ModelInstance component, ModelInstance host)
        {
            var common = host == null ? null : host.Model.ElementUtilsCreateSolidSolid(host, component, RvtWrapper.Core.DB.BooleanOperationsType.Intersect);
            var results = new List<InterResult>();
            if (common != null && common.Volume > 0.0 && common.Faces != null)
            {
                var area = common.Faces.Cast<RvtWrapper.Core.DB.IFace>().Max(f => f.Area) * 304.8 * 304.8;
                results.Add(new InterResult(area) { Instance = component });
            }
            return results;
        }

        /// <summary>What the trimmed component takes from the host (as DedcutTotalData; extend is not used).</summary>
        public List<InterResult> TrimBuildTotalData(ModelInstance component, ModelInstance host, bool extend = false)
        {
            return DedcutTotalData(component, host);
        }
    }

    /// <summary>The project variables of a calculation.</summary>
    public class ProjectVariables
    {
        /// <summary>The pipelines of the project (this product models none).</summary>
        public IList<ModelInstance> PipelinesFiltered
        {
            get { return new List<ModelInstance>(); }
        }
    }

    /// <summary>The configured constants of a calculation.</summary>
    public class ConstantConfiguration
    {
        private readonly ModelInstance _instance;

        public ConstantConfiguration(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The height of a block (its BlockHeightValue value, 0 when unset), in mm.</summary>
        public double BlockHeightValue
        {
            get { return _instance == null ? 0.0 : _instance.GetNamedNumber("BlockHeightValue"); }
        }
    }

    /// <summary>The section (sketch) values of an instance.</summary>
    public class CadSection
    {
        public CadSection(ModelInstance instance)
        {
            SectionProperties = new NamedValueDictionary(instance);
        }

        public NamedValueDictionary SectionProperties { get; private set; }
    }

    /// <summary>The components in a room.</summary>
    public class RoomComponents
    {
        public RoomComponents(IList<ModelInstance> components)
        {
            ModelInsts = components;
        }

        public IList<ModelInstance> ModelInsts { get; private set; }
    }

    /// <summary>
    /// The option of a deduction: its base component.
    /// </summary>
    public class DeductionOption
    {
        public DeductionOption(CalculatorOptions options)
        {
            var host = options.CurrentInstance;
            BaseComponentForDeductCal = host == null ? null : new DeductionBaseComponent(host);
        }

        public DeductionBaseComponent BaseComponentForDeductCal { get; private set; }
    }

    /// <summary>
    /// The component deductions are calculated for: its id and its versions (one, of itself).
    /// </summary>
    public class DeductionBaseComponent
    {
        public DeductionBaseComponent(ModelInstance component)
        {
            Id = component.Id.ToString();
            Versions = new List<ComponentVersion> { new ComponentVersion(new List<object> { component }) };
        }

        public string Id { get; private set; }
        public IList<ComponentVersion> Versions { get; private set; }
    }

    /// <summary>A version of a component: its entities.</summary>
    public class ComponentVersion
    {
        public ComponentVersion(IList<object> entities)
        {
            Entitys = entities;
        }

        public IList<object> Entitys { get; private set; }
    }

    /// <summary>
    /// The custom groups of components around an instance.
    /// </summary>
    public class CustomGroups
    {
        private readonly IList<ModelInstance> _components;

        public CustomGroups(IList<ModelInstance> components)
        {
            _components = components;
        }

        /// <summary>The walls.</summary>
        public IList<ModelInstance> B1
        {
            get { return _components.Where(c => c.ComponentType == DB.Component.Types.ComponentType.Qiang).ToList(); }
        }

        /// <summary>All of them.</summary>
        public IList<ModelInstance> B2
        {
            get { return _components; }
        }
    }

    /// <summary>
    /// A set of components handed to a calculation.
    /// </summary>
    public class InputComponents
    {
        private readonly IList<ModelInstance> _components;

        public InputComponents(IList<ModelInstance> components)
        {
            _components = components;
        }

        /// <summary>The components of the given type.</summary>
        public IEnumerable<ModelInstance> SelectByComponentType(DB.Component.Types.ComponentType type)
        {
            return _components.Where(c => c.ComponentType == type).ToList();
        }
    }

    /// <summary>
    /// The context of a calculation: the component it is for.
    /// </summary>
    public partial class CalculationContext
    {
        private readonly CalculatorOptions _options;

        public CalculationContext(CalculatorOptions options)
        {
            _options = options;
        }

        /// <summary>The component being calculated.</summary>
        public ModelInstance MainComponent
        {
            get { return _options.CurrentInstance; }
        }

        /// <summary>The component being calculated (another name of MainComponent).</summary>
        public ModelInstance Instance
        {
            get { return _options.CurrentInstance; }
        }

        /// <summary>The document of the component being calculated.</summary>
        public BriraLin.RvtWrapper.Core.DB.IDocument Document
        {
            get { return Instance == null ? null : Instance.Document; }
        }

        /// <summary>
        /// The instances of the current model whose named value of the property is the given id.
        /// </summary>
        public DB.Component.Query.ModelInstanceCollection LoadObjects<T>(string propertyName, System.Guid id) where T : ModelInstance
        {
            var key = id.ToString();
            return new DB.Component.Query.ModelInstanceCollection(CurrentModel.Instances.OfType<T>()
                .Where(c =>
                {
                    var value = c.GetNamedValue(propertyName);
                    return value != null && value.ToString() == key;
                }));
        }
    }
}
