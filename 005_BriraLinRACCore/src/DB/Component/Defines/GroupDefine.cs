/*
 * Group of model defines that keeps only their Ids in Members; each new group gets a fresh Id and
 * an empty member list.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    public partial class GroupDefine
    {
        public Guid Id { get; set; }
        public Guid LayerId { get; set; }
        public string RvtId { get; set; }
        public string LinkInstanceId { get; set; }
        public IList<Guid> Members { get; set; }

        public GroupDefine()
        {
            Id = Guid.NewGuid();
            Members = new List<Guid>();
        }

        /// <summary>
        /// Adds the Id even if it is already present; a null model throws.
        /// </summary>
        public void AddMember(ModelDefine model)
        {
            Members.Add(model.Id);
        }
    }
}
