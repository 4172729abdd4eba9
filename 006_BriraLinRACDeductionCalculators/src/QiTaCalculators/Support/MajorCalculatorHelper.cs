using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>The major kinds of curtain wall and gutter parts (and the amounts kept of them).</summary>
    public enum MajorComponentType
    {
        Glass,
        Door,
        Curtain_Wall_Door,
        Length,
        ShuoLiang
    }

    /// <summary>Components of a major kind in space with a component.</summary>
    public static class MajorCalculatorHelper
    {
        /// <summary>The components of the kind meeting the component (glass is no kind of its own here: those of no kind).</summary>
        public static IList<ModelInstance> GetModelTypesBySpatialComponent(IDocument document, ModelInstance component, MajorComponentType major)
        {
            var type = major == MajorComponentType.Door ? ComponentType.Men
                : major == MajorComponentType.Curtain_Wall_Door ? ComponentType.Curtain_Wall_Door
                : ComponentType.Null;
            return CurrentModel.GetIntersectComponents(component).Where(c => c.ComponentType == type).ToList();
        }
    }

    /// <summary>An amount of one kind added up from several values.</summary>
    public class OneProp
    {
        private double _value;

        public OneProp(MajorComponentType type)
        {
            Type = type;
        }

        public MajorComponentType Type { get; private set; }

        public void AddValue(double value)
        {
            _value += value;
        }

        public double GetValue()
        {
            return _value;
        }
    }
}
