/*
 * Supplies the fixed title and define name for a face-shaped decoration creator and is exported
 * under its base type FaceCompomentCreatorViewModel. The NonShared policy makes MEF build a new
 * instance for each import, and all other behaviour is inherited from the base class.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Events;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators;
using Microsoft.Practices.Prism;

using System.Data.SqlClient;



namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    /// <summary>
    /// 地面创建区视图模型
    /// </summary>
    [Export(typeof(FaceCompomentCreatorViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianCreationViewModel : FaceCompomentCreatorViewModel
    {
        /// <summary>
        /// Both overrides return constant strings, so every read gives the same value.
        /// </summary>
        public override string Title
        {
            get { return "面状装饰_地面_基于指定的点的创建"; }
        }

        public override string DefineName
        {
            get { return "地面"; }
        }
    }
}
