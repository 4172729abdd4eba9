/*
 * Extends ModelTreeNode with a settable list of element ids for Revit link instances, letting one
 * tree node refer to several link instances.
 */
#region using
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Windows;

#region 模型管理 ComponentShow
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Views;
#endregion

#endregion
#region namespace
namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode
{
    public class RvtLinkTreeNode : ModelTreeNode
    {
        #region property

        /// <summary>
        /// Revit联结模型的实例IDs
        /// </summary>
        public IList<ElementId> RevitLinkInstances { get; set; }


        #endregion
    }
}
#endregion
