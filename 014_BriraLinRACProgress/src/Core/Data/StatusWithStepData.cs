/*
 * Data contract for one progress update: an item id, its status text and its step index.
 */
using System.Runtime.Serialization;

namespace BriraLin.RAC.Progress.Core.Data
{
    [DataContract]
    public class StatusWithStepData
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public int StepIndex { get; set; }
    }
}
