/*
 * Deducts options.BaseComponent against the solid family instances selected by filter value 48,
 * handling each one inside its own transaction group. The family comes from the inherited
 * GetSolidFamily, or is created from CreateZhuangShiRfSolidFamilyParameters when that lookup
 * returns null. Per instance, the inherited DoDeduction decides whether the group is committed or
 * cancelled, and an exception also cancels it. Unlike the MMACZHCC, MMAIZHS1 and OMKJTPV
 * calculators, this one derives from BaseZhuangShiDeductionCalculator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Registered with MEF under key MMBWBCLSC for ComponentType.RF. NonShared creates a separate
    /// calculator per import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RF, "MMBWBCLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmbwbclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            ApplicationHelper applicationHelper = new ApplicationHelper();
            Application app = applicationHelper.CreateApplication(true);

            ModelInstance zhuangShiInstance = options.BaseComponent;

            // Looked up once and reused for every instance deducted in the loop.
            SolidFamily zhuangShiSolidFamily = GetSolidFamily(zhuangShiInstance, app);
            if (zhuangShiSolidFamily == null)//创建零件族
            {
                SolidFamilyParameters zhuangShiSolidFamilyParam = CreateZhuangShiRfSolidFamilyParameters(zhuangShiInstance, app);
                zhuangShiSolidFamily = app.Documents.CreateSolidFamily(zhuangShiSolidFamilyParam);
            }

            FilterCategory filterCategory = new FilterCategory();
            filterCategory.IsElementId = true;
            // The pick box runs from the origin to (9999, 9999, 9999) and keeps only elements
            // matching element id value 48.
            filterCategory.IntValue = 48;
            IList<SolidFamilyInstance> clscInstances = app.Selection.PickElementsByRectangle(new XYZ(), new XYZ(9999, 9999, 9999), filterCategory);

            foreach (SolidFamilyInstance zhuangShiSolidFamilyInstance in clscInstances)
            {
                app.Documents.BeginTransactionGroup();
                try
                {
                    // The outcome of each instance overwrites the previous one, so only the last
                    // instance's result survives the loop. An exception message stays in
                    // ErrorMessage even if a later instance succeeds.
                    result.IsSucceed = DoDeduction(app, zhuangShiSolidFamily, zhuangShiSolidFamilyInstance, options);
                    if (!result.IsSucceed)
                    {
                        app.Documents.CancelTransactionGroup();
                    }
                }
                catch (Exception exc)
                {
                    result.IsSucceed = false;
                    result.ErrorMessage = exc.Message;
                    app.Documents.CancelTransactionGroup();
                }
                finally
                {
                    // A DoDeduction that returns false without throwing has already cancelled
                    // its group in the try block.
                    if (result.IsSucceed)
                    {
                        app.Documents.CommitTransactionGroup();
                    }
                }
            }
        }
    }
}
