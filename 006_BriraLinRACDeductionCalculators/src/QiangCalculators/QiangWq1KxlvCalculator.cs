/*
 * Registers a deduction calculator for Qiang key WQ1KXLV. DedcutCompoent builds one named
 * InterInfo query descriptor through the Mercerize overload that takes the output result and two
 * lambdas, then merges that descriptor into o, keyed by the instance GUID.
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
    #region QiangWq1KxlvCalculator

    /// <summary>
    /// QiangWq1KxlvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KXLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KxlvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The guard keeps the GUID read in the final MergeResult call from dereferencing null.
            if (null == i.ModelInstance)
            {
                return;
            }
            // Unlike a fixed-name builder, f takes the descriptor name as an argument. It reads
            // DBName + "." + ModeName under alias "e", joins on ComponentInstanceGUID equal to
            // this.KeyColumn, and orders by CreateTime descending.
            Func<string, string, InterInfo> f = (Name, ModeName) =>
            {
                return new InterInfo()
                {
                    Name = Name,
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

            // Both lambdas ignore m and p. The first always returns the same key string, and the
            // second always builds a descriptor whose name is the template text containing the
            // &P:NAME& marker, exactly as written.
            var results = new List<InterInfo>(){
                this.Mercerize(i,o,(m, p) => { return "et8cuWUlEEKrTsLrES3ksAAAAAA8"; },(m, p)=>{ return f("【&P:NAME&】实际净面积", "ebrjqWiYEEKLCnMRjRPmXo"); })
            };

            // The result list has exactly one descriptor to merge.
            this.MergeResult(o, results, i.ModelInstance.ComponentInstanceGUID);
        }
    }

    #endregion
}
