using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// What the wall-finish and room-grade deductions read on a result: the walls around its
    /// instance and the deducted amounts recorded by name.
    /// </summary>
    public partial class InterResult
    {
        /// <summary>
        /// The walls meeting the result's instance in the current model, each with its named values.
        /// </summary>
        public IList<QiangItem> QiangArray
        {
            get
            {
                return CurrentModel.GetIntersectComponents(Instance)
                    .Where(c => c.ComponentType == ComponentType.Qiang)
                    .Select(c => new QiangItem(c, this))
                    .ToList();
            }
        }

        /// <summary>The amounts recorded on the result by name (an absent name reads 0).</summary>
        public ResultData Data
        {
            get { return new ResultData(this); }
        }
    }

    /// <summary>
    /// A wall around a result's instance: the wall, its named values and the result its
    /// deductions go to.
    /// </summary>
    public class QiangItem
    {
        public QiangItem(ModelInstance component, InterResult result)
        {
            Component = component;
            ComponentProperties = new NamedValueDictionary(component);
            Result = result;
        }

        public InterResult Result { get; private set; }

        public ModelInstance Component { get; private set; }

        public NamedValueDictionary ComponentProperties { get; private set; }
    }

    /// <summary>
    /// The numeric values recorded on a result by name.
    /// </summary>
    public class ResultData
    {
        private readonly InterResult _result;

        public ResultData(InterResult result)
        {
            _result = result;
        }

        /// <summary>The amount recorded under the name (0 when none is).</summary>
        public double this[string name]
        {
            get
            {
                var value = _result[name] as double?;
                return value ?? 0.0;
            }
        }
    }
}
