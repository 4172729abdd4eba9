using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Business
{
    /// <summary>
    /// A run of the table calculation; Cancell stops it before its next table.
    /// </summary>
    public class TableCalculateTask
    {
        public bool IsCancelled { get; private set; }

        public void Cancell()
        {
            IsCancelled = true;
        }
    }

    /// <summary>
    /// The window's calculation runs: the one going on (or last run).
    /// </summary>
    public class TableCalculateWarehouse
    {
        public TableCalculateTask CurrentTask { get; set; }
    }

    /// <summary>
    /// The tables' calculated properties by table; Result is null until the run has finished.
    /// </summary>
    public class TableResultSet
    {
        public IDictionary<TableInstance, IList<AnalysisProperty>> Result { get; set; }
    }

    /// <summary>
    /// Ends the window's table calculation.
    /// </summary>
    public class TableCalculateService
    {
        private readonly Action endCalculateModel;

        public TableCalculateService(Action endCalculateModel)
        {
            this.endCalculateModel = endCalculateModel;
        }

        public void EndCalculateModel()
        {
            endCalculateModel();
        }
    }
}
