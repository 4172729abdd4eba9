/*
 * Registers a deduction calculator for the Qiang component type under key WQ1AAZQS, and MEF
 * creates a new instance for each import. DedcutCompoent builds one InterInfo query descriptor
 * through Mercerize and merges it into the output result, keyed by the instance GUID.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1AazqsCalculator

    /// <summary>
    /// QiangWq1AazqsCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1AAZQS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1AazqsCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Leaves o untouched when there is no model instance; the later MergeResult call reads
            // ModelInstance.ComponentInstanceGUID and needs this guard.
            if (null == i.ModelInstance)
            {
                return;
            }

            // The descriptor is always named "Result". It reads from the table DBName + "." + the
            // given model name under alias "e", joins on ComponentInstanceGUID equal to
            // this.KeyColumn, and sorts by CreateTime descending so the newest rows come first.
            // For example, DBName "D" and model "M" give DataSource "D.M".
            Func<string, InterInfo> f = (ModeName) =>
            {
                return new InterInfo()
                {
                    Name = "Result",
                    ModelName = ModeName,
                    KeyColumn = new InterData() { DataSource = this.DBName + "." + ModeName, AliasName = "e" },
                    Joins = new List<InterJoin>() {
                        new InterJoin(){Column=new InterColumn(){ ColumnName= "ComponentInstanceGUID"},Operator= JoinOperator.Equal, InterData = this.KeyColumn, InterColumn= new InterColumn(){ ColumnName= "ComponentInstanceGUID"}}
                    },
                    OrderBys = new List<InterOrderBy>() {
                        new InterOrderBy() { InterColumn= new InterColumn(){ ColumnName= "CreateTime"},InterOrder=Order.Desc}
                    }
                };
            };

            // The list holds exactly one entry. Its lambda ignores m and p and always calls f with
            // the same fixed model name.
            var results = new List<InterInfo>() { 
				this.Mercerize(i, i.ModelInstance, ("qpXiO3u0FkqpTf6kYkYGRw0222"),(m, p)=>{  return f("ebrjqWiYEEKLCnMRjRPmXo"); })
			};

            this.MergeResult(o, results, i.ModelInstance.ComponentInstanceGUID);
        }
    }

    #endregion
}
