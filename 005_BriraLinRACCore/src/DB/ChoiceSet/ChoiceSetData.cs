/*
 * Settable record for one named node with a full path, a FatherId link, an annotation, a list of
 * attached element ids, and folder, expanded and root-level flags.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BriraLin.RAC.Core.DB.ChoiceSet
{
    public class ChoiceSetData
    {
        public string UniqueId { get; set; }

        public string Name { get; set; }

        public string FullPath { get; set; }

        public string FatherId { get; set; }

        public string Annotation { get; set; }

        /// <summary>
        /// No initializer, so this list is null until a caller assigns one.
        /// </summary>
        public IList<string> AttachedElementIds { get; set; }

        public bool IsFolder { get; set; }

        public bool IsExpanded { get; set; }

        public bool IsRootLevelNode { get; set; }
    }
}
