/*
 * A data contract for an account record. All seven members are marked DataMember, so each one is
 * serialized with the object, including the public UserId field alongside the auto-properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace BriraLin.ExterenalService.Core
{
    [DataContract]
    public class Account
    {
        [DataMember]
        public string UserId;

        [DataMember]
        public string ActivatedCode
        {
            get;
            set;
        }


        [DataMember]
        public bool IsBlackList
        {
            get;
            set;
        }


        [DataMember]
        public bool IsForever
        {
            get;
            set;
        }


        /// <summary>
        /// Qds and Des have no initializer, so each stays null unless it is assigned or sent in the
        /// payload. Check for null before enumerating them.
        /// </summary>
        [DataMember]
        public List<int> Qds
        {
            get;
            set;
        }

        [DataMember]
        public List<int> Des
        {
            get;
            set;
        }


        /// <summary>
        /// If this is never assigned, it keeps DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ExpiredDateTime
        {
            get;
            set;
        }
    }
}
