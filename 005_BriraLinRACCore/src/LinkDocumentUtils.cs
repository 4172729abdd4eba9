/*
 * Finds Revit link types and link instances in a document through the wrapper's
 * FindElementsOfType, and checks whether a link type's referenced type points at a given path. The
 * path check follows RefTypeId to an element, reads that element's external file reference path,
 * deserializes it to a model path and converts it back to a string for comparison.
 */
namespace BriraLin.RAC.Core
{
	using BriraLin.RvtWrapper.Core.Creation;
	using BriraLin.RvtWrapper.Core.DB;
	using BriraLin.RvtWrapper.Core.Utilities;
	using System.Collections.Generic;
	using System.Linq;

    public static class LinkDocumentUtils
    {
        #region Methods (3)

        // Public Methods (3) 

        public static IEnumerable<IRevitLinkType> GetRevitLinkDocs(IDocument doc, ICreationApplication app)
        {            
            var linkTypes = doc.FindElementsOfType<IRevitLinkType>(app);
            return linkTypes.Select(elem => elem as IRevitLinkType);
        }

        public static IEnumerable<IRevitLinkInstance> GetRevitLinkInstances(IDocument doc, ICreationApplication app)
        {
            var linkTypes = doc.FindElementsOfType<IRevitLinkInstance>(app);
            return linkTypes.Select(elem => elem as IRevitLinkInstance);
        }

        public static bool IsRevitLinkTypeExist(IDocument doc, IRevitLinkType linkType, string checkPath, 
                                                IExternalFileUtils externalFileUtils, IModelPathUtils modelPathUtils)
        {
            var isExist = false;

            // A null RefTypeId, or an element that is not an IRevitLinkType, skips the path lookup
            // and leaves the result false.
            var refLinkType = linkType.RefTypeId == null ? null : doc.GetElement(linkType.RefTypeId) as IRevitLinkType;

            if (refLinkType != null)
            {
                var refModelPath = modelPathUtils.DeserializeModelPath
                                                (externalFileUtils.GetExternalFileReference(refLinkType).GetPath());

                // CompareTo returns 0 only when the strings are equal under the current culture,
                // so the match is by string and not by file identity.
                isExist = checkPath.CompareTo(modelPathUtils.ConvertModelPathToXch(refModelPath)) == 0;
            }

            return isExist;
        }

        #endregion Methods
    }
}
