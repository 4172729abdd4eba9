using System.Windows.Controls;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CellFactorys
{
    /// <summary>
    /// 指引书方法章节项单元格工厂
    /// </summary>
    public class MethodTemplateFactory : CellFactory
    {
        /// <summary>
        /// 创建单元格
        /// </summary>
        /// <param name="flex"></param>
        /// <param name="brd"></param>
        /// <param name="rg"></param>
        public override void CreateCellContent(C1FlexGrid flex, Border brd, CellRange rg) { }
    }
}
