#region using
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

#endregion
#region namespace
namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models
{
    /// <summary>
    /// 图元/类别显示隐藏操作集合
    /// </summary>
    public class OperateCollection
    {
        //叠层墙图元
        public ICollection<ElementId> StackedWallIds { get; set; }
        //显示图元
        public ICollection<ElementId> ShowIds { get; set; }
        //隐藏图元
        public ICollection<ElementId> HideIds { get; set; }
        //显示类别
        public ICollection<Category> ShowCategories { get; set; }
        //隐藏类别
        public ICollection<Category> HideCategories { get; set; }
        //隐藏类别Id
        public ICollection<ElementId> HiddenCategories { get; set; }
        //隐藏类别名称
        public IList<string> OperateValue { get; set; }
    }
}
#endregion
