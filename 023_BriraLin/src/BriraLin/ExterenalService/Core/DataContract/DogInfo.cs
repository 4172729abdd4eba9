/*
 * A data contract that pairs one serial number with a list of strings. DogNumbers is null rather
 * than empty unless it is assigned or supplied.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core.DataContract
{
    [DataContract]
    public class DogInfo
    {
        [DataMember]
        public string SerialNumber
        {
            get;
            set;
        }


        [DataMember]
        public List<string> DogNumbers
        {
            get;
            set;
        }
    }
}
