/*
 * Holds the priority judgers and gives a single true-or-false verdict when comparing two model
 * instances.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers
{
    public interface IPriorityJudgerManager
    {
        IEnumerable<IPriorityJudger> Judgers { get; }

        bool Judge(ModelInstance modelInstance1, ModelInstance modelInstance2);
    }
}
