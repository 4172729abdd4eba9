/*
 * Gives the face-based creator its fixed settings for ZS_WuMian: the component type, the window
 * title and the definition name, each returned by an override. It is exported as
 * FaceCompomentCreatorViewModel with NonShared policy, so MEF builds a new instance for every
 * import instead of sharing one.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
	[Export(typeof(FaceCompomentCreatorViewModel))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class WuMianCreationViewModel : FaceCompomentCreatorViewModel
    {
        public override Core.DB.Component.Types.ComponentType ComponentType
        {
            get { return Core.DB.Component.Types.ComponentType.ZS_WuMian; }
        }

        public override string Title
        {
            get { return "天花板创建"; }
        }

        public override string DefineName
        {
            get { return "天花板"; }
        }
    }
}
