using System.Windows.Controls;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CellFactorys
{
    /// <summary>
    /// 指引书方法项单元格工厂
    /// </summary>
    public class MethodItemFactory : CellFactory
    {
        /// <summary>
        /// 创建单元格（控件）
        /// </summary>
        /// <param name="flex"></param>
        /// <param name="brd"></param>
        /// <param name="rg"></param>
        public override void CreateCellContent(C1FlexGrid flex, Border brd, CellRange rg) { }
    }
}
