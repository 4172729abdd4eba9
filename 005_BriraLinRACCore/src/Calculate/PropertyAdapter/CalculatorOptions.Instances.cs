using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        private InstancesByKind _instances;

        /// <summary>
        /// The instances of the current model by their kind (those of every type, not only the one
        /// calculated); instances added here are kept for the rest of the calculation.
        /// </summary>
        public InstancesByKind Instances
        {
            get { return _instances ?? (_instances = new InstancesByKind(CurrentModel.Instances)); }
            set { _instances = value; }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>Instances of one kind.</summary>
    public class ModelArrayList : List<ModelInstance>
    {
        public ModelArrayList()
        {
        }

        public ModelArrayList(IEnumerable<ModelInstance> instances)
            : base(instances)
        {
        }
    }

    /// <summary>
    /// The instances of a model by their kind: every kind is there (empty when the model has none of
    /// it); the instances are searched and added to as a whole too.
    /// </summary>
    public class InstancesByKind : Dictionary<ModelComponent, ModelArrayList>
    {
        // Every instance added, of a kind or not.
        private readonly List<ModelInstance> _all = new List<ModelInstance>();

        public InstancesByKind(IEnumerable<ModelInstance> instances)
        {
            foreach (ModelComponent kind in System.Enum.GetValues(typeof(ModelComponent)))
            {
                this[kind] = new ModelArrayList();
            }
            foreach (var instance in instances)
            {
                Add(instance);
            }
        }

        /// <summary>Adds the instance under the kinds of its component type.</summary>
        public void Add(ModelInstance instance)
        {
            _all.Add(instance);
            foreach (var kind in ModelComponents.KindsOf(instance.ComponentType))
            {
                this[kind].Add(instance);
            }
        }

        /// <summary>The first instance (of any kind) the predicate holds for; null when none.</summary>
        public ModelInstance Find(Predicate<ModelInstance> match)
        {
            return _all.FirstOrDefault(i => match(i));
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// The kinds the calculators ask the model's instances by (each a component type): the walls
    /// (25-29), columns (30, 48), beams (33) and the openings (496-499).
    /// </summary>
    public enum ModelComponent
    {
        /// <summary>Walls.</summary>
        Q = 25,
        /// <summary>Civil-defence walls.</summary>
        RFQ = 26,
        /// <summary>Wall piers.</summary>
        QD = 27,
        /// <summary>Side walls.</summary>
        CB = 28,
        /// <summary>Masonry structures.</summary>
        QTJG = 29,
        /// <summary>Columns standing in (or by) the walls.</summary>
        FSZ = 30,
        /// <summary>Beams.</summary>
        L = 33,
        /// <summary>Columns.</summary>
        KZ = 48,
        /// <summary>Doors (the door of a groove's recess).</summary>
        CTKDMKA = 496,
        /// <summary>Doors (another name of the same kind).</summary>
        QTK_DMKA = CTKDMKA,
        /// <summary>Windows.</summary>
        CTKCMKA = 497,
        /// <summary>Door-and-window sets.</summary>
        CTKMLC = 498,
        /// <summary>Wall holes.</summary>
        TKV = 499,
    }

    public static class ModelComponents
    {
        private static readonly IDictionary<ModelComponent, ComponentType> Types = new Dictionary<ModelComponent, ComponentType>
        {
            { ModelComponent.Q, ComponentType.Qiang },
            { ModelComponent.RFQ, ComponentType.RenFangQiang },
            { ModelComponent.QD, ComponentType.QiangDuo },
            { ModelComponent.CB, ComponentType.CeBi },
            { ModelComponent.QTJG, ComponentType.QiTiJieGou },
            { ModelComponent.FSZ, ComponentType.Zhu },
            { ModelComponent.L, ComponentType.Liang },
            { ModelComponent.KZ, ComponentType.Zhu },
            { ModelComponent.CTKDMKA, ComponentType.Men },
            { ModelComponent.CTKCMKA, ComponentType.Chuang },
            { ModelComponent.CTKMLC, ComponentType.MenLianChuang },
            { ModelComponent.TKV, ComponentType.QiangDong },
        };

        /// <summary>The kinds of a component type.</summary>
        public static IEnumerable<ModelComponent> KindsOf(ComponentType type)
        {
            return Types.Where(t => t.Value == type).Select(t => t.Key);
        }

        /// <summary>The component type of a kind.</summary>
        public static ComponentType TypeOf(ModelComponent kind)
        {
            return Types[kind];
        }
    }
}
