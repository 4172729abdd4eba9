using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailuresAccessor and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailuresAccessor), typeof(IFailuresAccessor), typeof(FailuresAccessor))]
    public class FailuresAccessor : APIObject, IFailuresAccessor
    {
        public FailuresAccessor(DB.FailuresAccessor failuresAccessor)
            : base(failuresAccessor)
        {
        }

        protected FailuresAccessor()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailuresAccessor RvtFailuresAccessor => (DB.FailuresAccessor)RvtAPIObject;

        public void DeleteWarning(IFailureMessageAccessor p0) => RvtFailuresAccessor.DeleteWarning(Convert.getRevitObject(p0) as DB.FailureMessageAccessor);

        public void DeleteAllWarnings() => RvtFailuresAccessor.DeleteAllWarnings();

        public IList<IFailureMessageAccessor> GetFailureMessages() => RvtFailuresAccessor.GetFailureMessages().Select(x => Utils.Wrap<IFailureMessageAccessor>(x)).ToList();

        public IList<IFailureMessageAccessor> GetFailureMessages(FailureSeverity p0) => RvtFailuresAccessor.GetFailureMessages((DB.FailureSeverity)p0).Select(x => Utils.Wrap<IFailureMessageAccessor>(x)).ToList();
    }
}
