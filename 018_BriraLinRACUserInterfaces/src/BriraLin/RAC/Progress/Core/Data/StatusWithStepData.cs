/*
 * Carries an id, a status string and a step index as a data contract, with all three properties
 * marked for serialization.
 */
using System;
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
