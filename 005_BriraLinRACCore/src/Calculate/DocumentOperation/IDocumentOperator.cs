/*
 * Model edits: restrictions are removed across a whole document, while the other operations, such
 * as unjoining geometry or deleting inserts, each act on one element.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.DocumentOperation
{
    public interface IDocumentOperator
    {
        void RemoveRestrictions(IDocument document);

        void UnjoinElementsGeometry(IElement element);

        void CreateElementsParts(IElement element);

        void DeleteInserts(IElement element);

        void DeleteBanDong(IElement element);

        void ChangeWallJoinOrder(IElement element);
    }
}
