using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// Another product's store of classified model records, which this product does not keep: it holds
    /// none, so the rule screens find no records to match.
    /// </summary>
    public class RevitModelStore
    {
        public static readonly RevitModelStore Instance = new RevitModelStore();

        public IList<RevitModelRecord> GetRevitModels()
        {
            return new List<RevitModelRecord>();
        }

        public RevitModelRecord GetRevisssModelById(int id)
        {
            return null;
        }

        public RevitModelRecord GetRevitModelById(int id)
        {
            return null;
        }

        /// <summary>No records, so no deduction links to clear.</summary>
        public void ClearDeductionRelatedInformation()
        {
        }
    }

    /// <summary>A classified model record: its component type, levels, unit and tree node.</summary>
    public class RevitModelRecord
    {
        public int Id { get; set; }
        public int ComponentType { get; set; }
        public string Description { get; set; }
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public string Level3 { get; set; }
        public string UnitName { get; set; }
        public string D_NodeCode { get; set; }
        public string D_IdReference { get; set; }
    }

    /// <summary>The group manager's request side: its model record service.</summary>
    public class GroupRequestManager
    {
        public RevitModelStore RevitModelService
        {
            get { return RevitModelStore.Instance; }
        }
    }
}
