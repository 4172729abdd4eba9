/*
 * Deducts options.BaseComponent against each solid family instance matched by filter value 33,
 * each inside its own transaction group. The inherited GetSolidFamily provides the family, and a
 * new family is created from CreateZhuangShiRfSolidFamilyParameters only when that lookup returns
 * null. The inherited DoDeduction runs per instance. A true result commits that instance's group,
 * while a false result or an exception cancels it.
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
    /// MEF exports this under key OMKJTPV for ComponentType.RF. NonShared yields a new calculator
    /// for each import.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RF, "OMKJTPV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengOmkjtpvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions options, InterResult result)
        {
            ApplicationHelper applicationHelper = new ApplicationHelper();
            Application app = applicationHelper.CreateApplication(true);

            ModelInstance zhuangShiInstance = options.BaseComponent;

            // Fetched or created once, so all picked instances are deducted against one family.
            SolidFamily zhuangShiSolidFamily = GetSolidFamily(zhuangShiInstance, app);
            if (zhuangShiSolidFamily == null)//创建零件族
            {
                SolidFamilyParameters zhuangShiSolidFamilyParam = CreateZhuangShiRfSolidFamilyParameters(zhuangShiInstance, app);
                zhuangShiSolidFamily = app.Documents.CreateSolidFamily(zhuangShiSolidFamilyParam);
            }

            FilterCategory filterCategory = new FilterCategory();
            filterCategory.IsElementId = true;
            // Element id filter value 33. The pick covers the box from the origin to (9999, 9999,
            // 9999).
            filterCategory.IntValue = 33;
            IList<SolidFamilyInstance> clscInstances = app.Selection.PickElementsByRectangle(new XYZ(), new XYZ(9999, 9999, 9999), filterCategory);

            foreach (SolidFamilyInstance zhuangShiSolidFamilyInstance in clscInstances)
            {
                app.Documents.BeginTransactionGroup();
                try
                {
                    // IsSucceed is reassigned per instance, so after the loop it describes only
                    // the last one. ErrorMessage is written only by an exception and keeps that
                    // text afterwards. An empty pick leaves result unchanged.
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
                    // A false return without an exception has already cancelled the group in the
                    // try block.
                    if (result.IsSucceed)
                    {
                        app.Documents.CommitTransactionGroup();
                    }
                }
            }
        }
    }
}
