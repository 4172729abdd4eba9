using System;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// How far a calculation has come.
    /// </summary>
    public class CalculationProgress
    {
        /// <summary>
        /// Item1 the instances done, Item2 the instances in all, Item3 the component type being
        /// calculated (Unspecified once all are done), Item4 the name of the instance being
        /// calculated.
        /// </summary>
        public Tuple<int, int, ComponentType, string> Completed { get; set; }
    }
}
