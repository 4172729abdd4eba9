/*
 * Four ways to handle a model error, valued 0 to 3 in declaration order. None is 0 and the
 * default, so a value that is never set means no handling.
 */
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using System.Windows;
using BriraLin.RAC.Core.Core.Property;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ErrorHandling.ViewModel
{
	public enum BFXJHandingEnum
    {
        None,//不处理
        DeleteElement,//删除遮挡构件
        DeleteIntersectElements,//删除多种相交构件
        RepairElementByUser,//有缺陷,交给用户修复
    }
}
