using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De
{
    /// <summary>
    /// One quota item under a calculation rule, carrying code conversions alongside its quantity
    /// expression.
    /// </summary>
    public class DeMethodDeItem
    {
        public int MethodItemId { get; set; }

        public string NumberText { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Expression { get; set; }
        public string CodeConversions { get; set; }
        public string AssignedConversion { get; set; }
        public string RelatedComponent { get; set; }
        public bool IsFromFriend { get; set; }
        public bool IsCs { get; set; }
        /// <summary>
        /// Always reports Mode.Bill, the same as a bill item, so Mode does not tell quota items
        /// apart from bill items.
        /// </summary>
        public Mode Mode
        {
            get { return Mode.Bill; }
        }
    }
}
