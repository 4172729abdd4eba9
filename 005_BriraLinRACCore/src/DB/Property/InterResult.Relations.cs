using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>One row of the deduction relation table: a component, the one deducted from it and the quantity (mm³) they share.</summary>
    public class RelationDetail
    {
        public RelationDetail(ModelInstance component, ModelInstance deducted, double quantity)
        {
            Component = component;
            Deducted = deducted;
            Quantity = quantity;
        }

        public ModelInstance Component { get; private set; }
        public ModelInstance Deducted { get; private set; }
        public double Quantity { get; private set; }
    }

    public partial class InterResult
    {
        private List<RelationDetail> _relationDetails;

        /// <summary>The rows of the deduction relation table the run gives.</summary>
        public List<RelationDetail> ModelRunRelationDetailList
        {
            get { return _relationDetails ?? (_relationDetails = new List<RelationDetail>()); }
        }
    }
}
