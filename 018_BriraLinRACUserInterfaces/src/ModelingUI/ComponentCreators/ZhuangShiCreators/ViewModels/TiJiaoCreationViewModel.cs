/*
 * Supplies the fixed settings that set a curve-based creator apart for the ZS_TiJiao component
 * type: the type, the window title and the definition name, each returned by an override. MEF
 * exports it as CurveCompomentCreatorViewModel with NonShared policy, so each import gets a fresh
 * instance.
 */
using Autodesk.Revit.UI;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    [Export(typeof(CurveCompomentCreatorViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoCreationViewModel : CurveCompomentCreatorViewModel
    {
        public override Core.DB.Component.Types.ComponentType ComponentType
        {
            get { return Core.DB.Component.Types.ComponentType.ZS_TiJiao; }
        }

        public override string Title
        {
            get { return "踢脚线创建"; }
        }

        public override string DefineName
        {
            get { return "踢脚线"; }
        }
    }
}
