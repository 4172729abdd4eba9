using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        private ComponentProps _currentComponentProps;

        /// <summary>The constants the calculation runs under: the options the rule in force lists.</summary>
        public ConstTypeKits ConstTypeKits
        {
            get { return new ConstTypeKits(DeductionRuleItem); }
        }

        /// <summary>What the component being calculated says of its plot.</summary>
        public LandPlotInfo LandPlotInfo
        {
            get { return new LandPlotInfo(CurrentInstance); }
        }

        /// <summary>How the component's formwork volume is classified (null without a component).</summary>
        public CubageClassifyInfo TamplateCubageCalClassifyInfo
        {
            get { return CurrentInstance == null ? null : new CubageClassifyInfo(CurrentInstance); }
        }

        /// <summary>
        /// The components of the model filed by the path of a component (its id): those meeting it.
        /// </summary>
        public ComponentsByPath ComponentDict
        {
            get { return new ComponentsByPath(); }
        }

        /// <summary>The solid and measures of the component being calculated, as cut so far.</summary>
        public ComponentProps CurrentComponentProps
        {
            get { return _currentComponentProps ?? (_currentComponentProps = CurrentInstance == null ? null : new ComponentProps(CurrentInstance)); }
            set { _currentComponentProps = value; }
        }
    }

    public class ConstTypeKits
    {
        private readonly BriraLin.RAC.Core.DB.Rules.DeductionRuleItem _rule;

        public ConstTypeKits(BriraLin.RAC.Core.DB.Rules.DeductionRuleItem rule)
        {
            _rule = rule;
        }

        /// <summary>Whether the calculation runs in the context type: the rule in force lists it.</summary>
        public bool IsSlaveContextType(string contextType)
        {
            return _rule != null && _rule.RuleList != null && _rule.RuleList.Contains(contextType);
        }
    }

    public class LandPlotInfo
    {
        private readonly ModelInstance _instance;

        public LandPlotInfo(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The share (in percent) of the plot's material the finish covers: its value Clmsgclwcbl (0 without one).</summary>
        public double Clmsgclwcbl
        {
            get { return _instance == null ? 0.0 : _instance.GetNamedNumber("Clmsgclwcbl"); }
        }
    }

    public class CubageClassifyInfo
    {
        public CubageClassifyInfo(ModelInstance instance)
        {
            ComponentCubageInfo = new ComponentCubageInfo(instance);
        }

        public ComponentCubageInfo ComponentCubageInfo { get; private set; }
    }

    public class ComponentCubageInfo
    {
        public ComponentCubageInfo(ModelInstance instance)
        {
            Volume = instance.Volume;
        }

        /// <summary>The component's volume, in mm³.</summary>
        public double Volume { get; private set; }
    }

    /// <summary>The components meeting a component, by its path (its id).</summary>
    public class ComponentsByPath
    {
        public IList<ModelInstance> this[string path]
        {
            get
            {
                var component = CurrentModel.Instances.FirstOrDefault(c => c.Id.ToString() == path);
                if (component == null)
                {
                    throw new KeyNotFoundException(path);
                }
                return CurrentModel.GetIntersectComponents(component);
            }
        }
    }

    /// <summary>A composite item: the component itself, or the one it belongs to.</summary>
    public class CompositeEntity
    {
        public CompositeEntity(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        /// <summary>The path the item's components are filed under (its id).</summary>
        public string Path
        {
            get { return Instance.Id.ToString(); }
        }
    }

    /// <summary>A component's solid and its measures (mm², mm³), as cut so far.</summary>
    public class ComponentProps
    {
        private const double MmPerFoot = 304.8;

        public ComponentProps(ModelInstance instance)
            : this(instance, instance.Solid)
        {
        }

        private ComponentProps(ModelInstance instance, ISolid solid)
        {
            Instance = instance;
            Solid = solid;
        }

        public ModelInstance Instance { get; private set; }

        public ISolid Solid { get; private set; }

        /// <summary>The composite the component belongs to (its parent, else itself).</summary>
        public CompositeEntity fuHeGWEntity
        {
            get { return new CompositeEntity(Instance.Parent ?? Instance); }
        }

        /// <summary>The area of the solid's largest face (the layer's face), in mm²; set by ComputeArea.</summary>
        public double Area { get; private set; }

        /// <summary>The volume of the solid, in mm³; set by ComputeVolume.</summary>
        public double Volume { get; private set; }

        /// <summary>The component with the shapes of the deducted components cut out of its solid.</summary>
        public ComponentProps CuttingPro(IList<ComponentProp> deducts)
        {
            var booleans = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>();
            var solid = Solid;
            foreach (var shape in deducts.SelectMany(d => d.joinShapes).Where(s => s != null && solid != null))
            {
                solid = booleans.ExecuteBooleanOperation(solid, shape, BooleanOperationsType.Difference);
            }
            return new ComponentProps(Instance, solid);
        }

        public void ComputeArea()
        {
            var faces = Solid == null ? new List<IFace>() : Solid.Faces.Cast<IFace>().ToList();
            Area = faces.Count == 0 ? 0.0 : faces.Max(f => f.Area) * MmPerFoot * MmPerFoot;
        }

        public void ComputeVolume()
        {
            Volume = Solid == null ? 0.0 : Solid.Volume * MmPerFoot * MmPerFoot * MmPerFoot;
        }
    }

    /// <summary>A component deducted from another and the shapes it cuts out of it.</summary>
    public class ComponentProp
    {
        public ComponentProp(ModelInstance component)
        {
            Component = component;
            joinShapes = new List<ISolid>();
        }

        public ModelInstance Component { get; private set; }

        public List<ISolid> joinShapes { get; private set; }
    }
}

namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        /// <summary>The result's building amounts: its area, volume and the quantity left (its value).</summary>
        public ArchitectureAmounts ArchiTecture
        {
            get { return new ArchitectureAmounts(this); }
        }
    }

    public class ArchitectureAmounts
    {
        private readonly InterResult _result;

        public ArchitectureAmounts(InterResult result)
        {
            _result = result;
        }

        public double Area
        {
            get { return _result.Area; }
            set { _result.Area = value; }
        }

        public double Volume
        {
            get { return _result.Volume; }
            set { _result.Volume = value; }
        }

        public double LeftQuantity
        {
            get { return _result.Value; }
            set { _result.Value = value; }
        }
    }
}
