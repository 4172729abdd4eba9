/*
 * Gathers the component for every hole id in c.Hole that resolves in the document, with no hosting
 * or pipe filtering. It passes the list to the inherited GetLoopTypeNumberResult, and
 * ConvertWordNumber2 turns that number into the text of the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    /// <summary>
    /// 选条板宽度-地面
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.hldbl, "HLDI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalXuanTiaoBanSzHldi : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Requires c.TopoFace rather than checking c.Doc, returning null without it, although
        /// c.Doc is still used to resolve each hole id.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            if (c.TopoFace == null)
            {
                return null;
            }
            List<IComponent> holeComponentList = new List<IComponent>();
            foreach (var holeId in c.Hole.ElementIdList)//地面板上的洞口
            {
                IComponent holecomponent = c.Doc.GetById(holeId);
                if (holecomponent != null)
                {
                    holeComponentList.Add(holecomponent);
                }
            }

            // If no hole id resolves, the result is an empty InterResult rather than null.
            if (holeComponentList.Count <= 0)
            {
                return new InterResult();
            }

            // Only an exact "Ss" property type picks HldbSs; all other values use HldbSq.
            string calMMValueType = c.CalcPropertyType == @"Ss" ? Cal_CalMMValueType.HldbSs : Cal_CalMMValueType.HldbSq;
            string wordNum = ConvertWordNumber2("II_CalculateDimensions", GetLoopTypeNumberResult(c, calMMValueType, holeComponentList));
            return new InterResult()
            {
                Exist = true,
                ValueChanged = true,
                TextValue = wordNum,
            };
        }

    }
}
