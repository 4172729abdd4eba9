/*
 * Handles Liang key "YXMS" without the inherited Calculate. When the YXMS flag is true, it builds
 * a fresh CalculatorOptions aimed at the node's Material child and runs a new CalLiangMaterial on
 * it; otherwise it only prompts for a component size.
 */
using System;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Liang, "YXMS")]
    public class CalLiangYxms : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        public InterResult Calculate(CalculatorOptions c)
        {
            var yxms = c.CF.IsBoolean(c.Node.YXMS.Value);

            if (yxms == true)
            {
                // Node is swapped for c.Node.Material, and ADJUST's value becomes the single
                // InfoForCalculator item. CF, Entity, Frag, Nodes and Scope are taken from c
                // unchanged.
                var options = new CalculatorOptions()
                {
                    CF = c.CF,
                    Entity = c.Entity,
                    Frag = c.Frag,
                    InfoForCalculator = new Object[] { c.Node.ADJUST.Value },
                    Node = c.Node.Material,
                    Nodes = c.Nodes,
                    Scope = c.Scope
                };
                // The material calculator's return value is discarded, and this method still
                // returns null.
                new CalLiangMaterial().Calculate(options);
            }
            else
            {
                c.CF.Prompt("请选择合适的构件大小");
            }
            return null;
        }
        #endregion
    }
}
