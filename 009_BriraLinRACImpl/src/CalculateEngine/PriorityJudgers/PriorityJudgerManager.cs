/*
 * A shared MEF service decides whether one model instance takes priority over another. It consults
 * every imported IPriorityJudger in ascending Priority order, returns true on the first positive
 * judgement and returns false otherwise.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Impl.CalculateEngine.PriorityJudgers
{
    [Export(typeof(IPriorityJudgerManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PriorityJudgerManager : IPriorityJudgerManager
    {
        #region Fields
        private IEnumerable<IPriorityJudger> judgers;
        #endregion

        #region Properties
        /// <summary>
        /// MEF composition fills this collection; before composition it is null, which Judge
        /// checks.
        /// </summary>
        [ImportMany]
        public IEnumerable<IPriorityJudger> Judgers
        {
            get { return judgers; }
            set { judgers = value; }
        }
        #endregion

        #region Operations

        public bool Judge(ModelInstance thisInstance, ModelInstance otherInstance)
        {
            if (this.Judgers == null)
            {
                return false;
            }
            // The lowest Priority value is asked first, and because OrderBy is stable, judgers
            // with equal priority keep their import order.
            var sortedJudegrs = this.Judgers.ToList().OrderBy(o=> o.Priority);
            foreach (var item in sortedJudegrs)
            {
                // The first judge that favours this instance (a positive result) decides; any
                // other answer only passes the question on and never vetoes.
                if (item.Judge(thisInstance, otherInstance) > 0)
                {
                    return true;
                }
            }
           
            // With no judgers, or none giving a positive result, the first instance does not take
            // priority.
            return false;
        }
        #endregion
    }
}
