/*
 * Holds two settable string ids, OwnerId and UniqueId, with no behavior.
 */
using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.ChoiceSet
{
    public class AttachedElementData
    {
        public string OwnerId { get; set; }
        public string UniqueId { get; set; }
    }
}
