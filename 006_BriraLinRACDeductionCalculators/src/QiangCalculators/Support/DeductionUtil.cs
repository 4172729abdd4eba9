using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// The components the NVK* wall deductions take out of their host: those meeting the host that
    /// have an element to measure (the deduction rules then choose the kinds, as for every
    /// deduction); none without a host.
    /// </summary>
    public static class DeductionUtil
    {
        public static IList<ModelInstance> GetNvkgzvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        public static IList<ModelInstance> GetNvkqlvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        public static IList<ModelInstance> GetNvktbvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        public static IList<ModelInstance> GetNvktglvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        public static IList<ModelInstance> GetNvktlvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        public static IList<ModelInstance> GetNvktzvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        public static IList<ModelInstance> GetNvkxbvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        public static IList<ModelInstance> GetNvkzglvDeductInstance(ModelInstance host) { return GetMeeting(host); }

        private static IList<ModelInstance> GetMeeting(ModelInstance host)
        {
            return CurrentModel.GetIntersectComponents(host).Where(c => c.Instance != null).ToList();
        }
    }
}
