using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.Statistics
{
    /// <summary>
    /// The names of the ring-beam quantities the corner parts take away.
    /// </summary>
    public static class CompoentProperiesName
    {
        public const string SKDFV_QuanLiang = "SKDFV_QuanLiang";
        public const string SKMDV_QuanLiang = "SKMDV_QuanLiang";
        public const string SKTCV_QuanLiang = "SKTCV_QuanLiang";
        public const string SKMCV_QuanLiang = "SKMCV_QuanLiang";
    }

    /// <summary>
    /// A ring beam counted with its corners: the instances related to it (the components it meets).
    /// </summary>
    public class CornerCountedInstance : ModelInstance
    {
        public IList<object> RelatedInstances
        {
            get { return CurrentModel.GetIntersectComponents(this).Cast<object>().ToList(); }
        }
    }

    /// <summary>
    /// A corner where ring beams meet: the parts at the corner.
    /// </summary>
    public class CornerRelation
    {
        public CornerRelation()
        {
            Stuff = new List<ModelInstance>();
        }

        public IList<ModelInstance> Stuff { get; private set; }
    }

    public class SKDFVInstance : CornerCountedInstance
    {
    }

    public class SKDFVCornerRelation : CornerRelation
    {
    }

    public class SKMDVInstance : CornerCountedInstance
    {
    }

    public class SKMDVCornerRelation : CornerRelation
    {
    }

    public class SKTCVInstance : CornerCountedInstance
    {
    }

    public class SKTCVCornerRelation : CornerRelation
    {
    }
}

namespace SKM
{
    public class SKMCVInstance : BriraLin.RAC.Core.Calculate.Statistics.CornerCountedInstance
    {
    }

    public class SKMCVConerRelation : BriraLin.RAC.Core.Calculate.Statistics.CornerRelation
    {
    }
}
