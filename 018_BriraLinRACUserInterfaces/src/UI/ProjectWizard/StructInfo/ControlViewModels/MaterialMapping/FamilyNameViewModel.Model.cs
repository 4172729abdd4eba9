namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping
{
    using BriraLin.Framework;
    using BriraLin.RAC.Core.Core.RevitModel;

    public partial class FamilyNameViewModel
    {
        /// <summary>
        /// The model manager the rows' windows are given: the add-in's, when none was imported.
        /// </summary>
        private void SetRevitModelMgr()
        {
            if (RevitModelMgr == null)
            {
                RevitModelMgr = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            }
        }
    }
}
