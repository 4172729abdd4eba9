/*
 * Two area schemes. JianZhuMianJi is 0 and so the default of an unset field.
 */
using BriraLin.RAC.UserInterfaces.Common.DependencyProperties;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels
{
	public enum UserDefinedAreaScheme
    {
        /// <summary>
        /// 建筑面积方案（会扣除墙体）
        /// </summary>
        JianZhuMianJi,
        /// <summary>
        /// 交售价方案
        /// </summary>
        JiaoShouJia
    }
}
