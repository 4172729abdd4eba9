/*
 * Callers read a pile table's sizes through the four getters, compute the quantities themselves
 * and pass them to a result builder, and every builder ends in GetResult. GetScf, GetSc and GetU
 * return the same property for the same arguments, while GetV also adds the height and solid area.
 * No state is kept between calls, so the methods can be called in any order.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.TableCalculators.JiChuCalculators
{
    /// <summary>
    /// 桩基工程量表计算器基类: reads a pile table's sizes and hands back its quantities as an analysis
    /// property under the code the calculator is exported with; the property's value is the volume,
    /// the other quantities are its intermediate results.
    /// </summary>
    public abstract class ZhuangJiTableCalculator : BaseTableCalculator
    {
        protected double GetLENGTH(TableInstance table)
        {
            // Looks up the LENGTH profession property of the table; the other three getters differ
            // only in the property name.
            return GetProfessionPropertyValue(table, "LENGTH");
        }

        protected double GetWIDTH(TableInstance table)
        {
            return GetProfessionPropertyValue(table, "WIDTH");
        }

        protected double GetTHICKNESS(TableInstance table)
        {
            return GetProfessionPropertyValue(table, "THICKNESS");
        }

        protected double GetHEIGHT(TableInstance table)
        {
            return GetProfessionPropertyValue(table, "HEIGHT");
        }

        protected AnalysisProperty GetScf(TableInstance table, double ql, double kl, double mass, double volume, double surfaceArea)
        {
            return GetResult(table, ql, kl, mass, volume, surfaceArea);
        }

        protected AnalysisProperty GetSc(TableInstance table, double ql, double kl, double mass, double volume, double surfaceArea)
        {
            return GetResult(table, ql, kl, mass, volume, surfaceArea);
        }

        protected AnalysisProperty GetU(TableInstance table, double ql, double kl, double mass, double volume, double surfaceArea)
        {
            return GetResult(table, ql, kl, mass, volume, surfaceArea);
        }

        protected AnalysisProperty GetV(TableInstance table, double ql, double kl, double height, double mass, double volume, double surfaceArea, double solidArea)
        {
            var property = GetResult(table, ql, kl, mass, volume, surfaceArea);
            // H and STMJ come after the five shared entries, which are QL, KL, ZL, TJ and MJ in
            // that order.
            property.InterResults.Add(new InterResult("H", height));
            property.InterResults.Add(new InterResult("STMJ", solidArea));
            return property;
        }

        private AnalysisProperty GetResult(TableInstance table, double ql, double kl, double mass, double volume, double surfaceArea)
        {
            // GetType() gives the concrete subclass, so the code comes from the attribute on the
            // exported calculator, not from this base class; without that attribute, null is
            // passed as the code.
            var export = (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute));
            var property = new AnalysisProperty(export == null ? null : export.Code);
            // The volume is both the property's value and its TJ intermediate result.
            property.Value = volume;
            property.InterResults.Add(new InterResult("QL", ql));
            property.InterResults.Add(new InterResult("KL", kl));
            property.InterResults.Add(new InterResult("ZL", mass));
            property.InterResults.Add(new InterResult("TJ", volume));
            property.InterResults.Add(new InterResult("MJ", surfaceArea));
            return property;
        }
    }
}
