/*
 * Describes a named workset that owns its own QuantityManager and carries an Id, a ZuofaMode and a
 * ParentId link, serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;
using BriraLin.GclZaojiaAPI.DB.Quantity;
using BriraLin.GclZaojiaAPI.DB.QuantityCombination;
using Numerics;

namespace BriraLin.GclZaojiaAPI.DB
{
    [DataContract]
    [ServiceKnownType(typeof(Workset))]
    [Serializable]
    public class Workset
    {

        

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ZuofaMode ZuofaMode { get; set; }



        [DataMember]
        public QuantityManager QuantityManager { get; set; }

        [DataMember]
        public Guid ParentId { get; set; }

        /// <summary>
        /// Every new workset gets a fresh random Id and an empty QuantityManager, and ParentId
        /// starts as Guid.Empty.
        /// </summary>
        public Workset()
        {
            QuantityManager = new QuantityManager();
            ParentId = default(Guid);
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so a named workset also gets its Id and
        /// QuantityManager before Name is set.
        /// </summary>
        public Workset(string name)
            : this()
        {
            Name = name;
        }
    }
}
