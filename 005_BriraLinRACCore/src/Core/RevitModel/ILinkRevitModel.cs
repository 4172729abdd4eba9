/*
 * Declares a linked Revit model with its link type, link instance id and deleted flag, plus calls
 * that open a duplicate of its document and later close and delete that duplicate.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    public interface ILinkRevitModel : IRevitModelBase
    {
        IRevitLinkType RevitLinkType { get; }
        bool IsDeleted { get; }
        string RevitLinkInstanceId { get; }
        void DuplicateAndOpenDocument();
        void CloseAndDeleteDuplicatedDocument();
    }
}
