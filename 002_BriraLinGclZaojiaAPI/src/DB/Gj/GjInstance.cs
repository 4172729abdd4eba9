/*
 * A serializable data-contract record of a gj instance holding an Id, name, number, layer name and
 * location as plain get/set properties. Equality and hashing rest on Id alone, so two instances
 * with the same Id match in collections and dictionary keys even when their other fields differ.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.GclZaojiaAPI.DB.Gj
{
    [Serializable]
    [ServiceKnownType(typeof(GjInstance))]
    [DataContract]
    public class GjInstance
    {
        Guid id;
        string gjName;
        string gjNumber;
        string layerName;
        string location;
        [DataMember]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string GjName
        {
            get { return gjName; }
            set { gjName = value; }
        }

        [DataMember]
        public string GjNumber
        {
            get { return gjNumber; }
            set { gjNumber = value; }
        }

        [DataMember]
        public string LayerName
        {
            get { return layerName; }
            set { layerName = value; }
        }

        [DataMember]
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Returns false for null and for objects that are not GjInstance; because of the 'as'
        /// cast, a derived instance with the same Id also counts as equal.
        /// </summary>
        public override bool Equals(object o)
        {
            GjInstance another = o as GjInstance;
            if (another != null)
            {
                return another.Id.Equals(this.Id);
            }
            else return false;
        }

        /// <summary>
        /// Hashes only the Id to stay consistent with Equals, so changing Id while the object sits
        /// in a hash set or dictionary key makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }


}
