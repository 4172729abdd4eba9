/*
 * Holds the settings that identify one project: its path, its JiJiaType, SpecialtyType and
 * LibraryId values, a document Guid and a structure area, marked as a data contract so it can be
 * serialized.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.GclZaojiaAPI.DB
{
    [DataContract]
    [ServiceKnownType(typeof(ProjectInfo))]
    [Serializable]
    public class ProjectInfo
    {

        [DataMember]
        public string ProjPath { get; set; }
        [DataMember]
        public JiJiaType JiJiaType { get; set; }
        [DataMember]
        public SpecialtyType SpecialtyType { get; set; }
        [DataMember]
        public LibraryId LibraryId { get; set; }
        [DataMember]
        public Guid DocId { get; set; }
        [DataMember]
        public double StructureArea { get; set; }
    }
}
