/*
 * Saves and loads summary data, each call naming the Revit model it works on.
 */
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService
{
    public interface ISummaryDataService
    {
        void SaveSummaryDatas(IRevitModel revitModel);
        void LoadSummaryDatas(IRevitModel revitModel);
    }
}
