using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.Core.IO
{
    public interface ISoftwareDataService
    {
        void CreateLoggerDbTable();
        void LoadSoftwareData();
        void SaveSoftwareData();
        void ClearSoftwareData();
        /// <summary>
        /// The mode decides which calculation data is loaded into the model.
        /// </summary>
        void LoadCalDbData(Mode mode,IRevitModel revitModel);
        /// <summary>
        /// The project's method templates: those of its bill template (the user's copy first).
        /// </summary>
        void LoadMethodTemplate(IRevitModel revitModel);
    }
}
