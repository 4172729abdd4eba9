using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>Makes the application a finish's part families are deducted in.</summary>
    public class ApplicationHelper
    {
        /// <summary>The application over the current model (whether it is made anew or not, there is one model).</summary>
        public Application CreateApplication(bool newApplication)
        {
            return new Application();
        }
    }

    /// <summary>The current model seen as solid families: their documents and a selection over them.</summary>
    public class Application
    {
        public Application()
        {
            Documents = new SolidFamilyDocuments();
            Selection = new SolidFamilySelection();
        }

        public SolidFamilyDocuments Documents { get; private set; }

        public SolidFamilySelection Selection { get; private set; }
    }

    /// <summary>
    /// The part families and the transaction groups of a deduction: what a group's deductions take off
    /// a result is taken when the group is committed, and dropped when it is cancelled (or begun anew).
    /// </summary>
    public class SolidFamilyDocuments
    {
        private readonly List<Tuple<InterResult, string, double>> _pending = new List<Tuple<InterResult, string, double>>();

        public SolidFamily CreateSolidFamily(SolidFamilyParameters parameters)
        {
            return new SolidFamily(parameters.Instance);
        }

        public void BeginTransactionGroup()
        {
            _pending.Clear();
        }

        public void CancelTransactionGroup()
        {
            _pending.Clear();
        }

        public void CommitTransactionGroup()
        {
            foreach (var deduction in _pending)
            {
                var result = deduction.Item1;
                result.Value -= deduction.Item3;
                result.DeductMode = BriraLin.RAC.Core.DB.Enum.DeductMode.Deduction;
                result[deduction.Item2] = ((result[deduction.Item2] as double?) ?? 0.0) + deduction.Item3;
            }
            _pending.Clear();
        }

        /// <summary>Stages the amount to come off the result under the name when the group is committed.</summary>
        internal void Deduct(InterResult result, string name, double amount)
        {
            _pending.Add(Tuple.Create(result, name, amount));
        }
    }

    /// <summary>Picks the components of the model as solid family instances.</summary>
    public class SolidFamilySelection
    {
        /// <summary>
        /// The components whose box lies in the rectangle (the box from min to max) and that pass the filter,
        /// each as a solid family instance.
        /// </summary>
        public IList<SolidFamilyInstance> PickElementsByRectangle(XYZ min, XYZ max, FilterCategory filter)
        {
            return CurrentModel.Instances.Where(c => c.BoundingBox != null && filter.Passes(c)
                    && c.BoundingBox.XMin >= min.X && c.BoundingBox.YMin >= min.Y && c.BoundingBox.ZMin >= min.Z
                    && c.BoundingBox.XMax <= max.X && c.BoundingBox.YMax <= max.Y && c.BoundingBox.ZMax <= max.Z)
                .Select(c => new SolidFamilyInstance(c)).ToList();
        }
    }

    /// <summary>Which components a pick takes: by the id of their kind (ModelComponent) when IsElementId, else all.</summary>
    public class FilterCategory
    {
        public bool IsElementId { get; set; }

        public int IntValue { get; set; }

        public bool Passes(ModelInstance component)
        {
            return !IsElementId || ModelComponents.KindsOf(component.ComponentType).Any(k => (int)k == IntValue);
        }
    }

    /// <summary>The part family of a finish: the finish and its solid.</summary>
    public class SolidFamily
    {
        public SolidFamily(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }
    }

    /// <summary>What a finish's part family is made from: the finish.</summary>
    public class SolidFamilyParameters
    {
        public SolidFamilyParameters(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }
    }

    /// <summary>A component picked as a solid family instance.</summary>
    public class SolidFamilyInstance
    {
        public SolidFamilyInstance(ModelInstance component)
        {
            Component = component;
        }

        public ModelInstance Component { get; private set; }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;

    public partial class BaseDeductionCalculator
    {
        private readonly Dictionary<Guid, SolidFamily> _solidFamilies = new Dictionary<Guid, SolidFamily>();

        /// <summary>The part family made for the finish before (null when none was made).</summary>
        protected SolidFamily GetSolidFamily(ModelInstance finish, Application app)
        {
            SolidFamily family;
            return finish != null && _solidFamilies.TryGetValue(finish.Id, out family) ? family : null;
        }

        /// <summary>What the finish's part family is made from (the family is kept for the finish).</summary>
        protected SolidFamilyParameters CreateZhuangShiRfSolidFamilyParameters(ModelInstance finish, Application app)
        {
            return new SolidFamilyParameters(finish);
        }

        /// <summary>
        /// Deducts from the finish's result (the options') what the picked instance takes of the finish (its
        /// area on a finish's face, else its volume), under the calculator's code, in the open group; true
        /// when done (also when the instance meets nothing of it).
        /// </summary>
        protected bool DoDeduction(Application app, SolidFamily family, SolidFamilyInstance instance, CalculatorOptions options)
        {
            _solidFamilies[family.Instance.Id] = family;
            var finish = family.Instance;
            if (finish == null || instance.Component == null || instance.Component.Id == finish.Id || options.InterResult == null)
            {
                return true;
            }
            var amount = IsFaceComponent(finish) ? GetDeductArea(finish, instance.Component) : GetDeductVolume(finish, instance.Component);
            if (amount > 0.0)
            {
                var export = GetType().GetCustomAttributes(typeof(ComponentExportAttribute), false).OfType<ComponentExportAttribute>().FirstOrDefault();
                app.Documents.Deduct(options.InterResult, export == null ? GetType().Name : export.Code, amount);
            }
            return true;
        }
    }
}
