/*
 * Holds one viewport entry as a type name plus an integer category id; both are plain settable
 * properties with no checks.
 */
#region using
using Autodesk.Revit.DB;

#endregion
#region namespace
namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models
{
    /// <summary>
    /// 视口信息
    /// </summary>
    public class ViewerInfo
    {
        #region Property
        /// <summary>
        /// 获取或设置类型名称
        /// </summary>
        public string Name { get; set; }

        public int CategoryId { get; set; }
        #endregion
    }
}
#endregion
