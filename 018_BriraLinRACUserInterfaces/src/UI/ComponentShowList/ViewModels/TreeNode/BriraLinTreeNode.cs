/*
 * Looks up category nodes for Revit elements and turns category ids into integer codes. GetNode
 * and the public GetBriraLinCategoryId convert an element's category id to a ConstructType value.
 * GetNode then uses that value as the key into Categories, which has no initial value and must be
 * assigned before any lookup. GetElementGroup goes from a wrapped element to its component record
 * and then to the Revit group element holding it. A private switch maps built-in categories onto
 * numeric codes, with 6048 as the fallback.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.DataLogic.ModelHelpers;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Enums;
using BriraLin.RvtWrapper.Enums;
using BriraLin.RvtWrapper.Rvt;
using ElementId = Autodesk.Revit.DB.ElementId;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode
{
    using Autodesk.Revit.DB;
    using BriraLin.RAC.Core.Core;

    public class BriraLinTreeNode : ModelTreeNode
    {
        /// <summary>
        /// Keyed by integer category code. Unlike the dictionary in CategoryTreeNode, it starts
        /// null and is assigned only through this setter.
        /// </summary>
        public Dictionary<int, ModelTreeNode> Categories
        {
            get { return _categories; }
            set { _categories = value; }
        }

        /// <summary>
        /// 构件属性图元参数管理器
        /// </summary>
        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
        }

        #region Public Fields

        public const string GroupName = "组构件";
        

        public int GroupKey;

        #endregion Public Fields

        #region Private Fields

        private Dictionary<int, ModelTreeNode> _categories;

        /// <summary>
        /// 缓存定义组类与是否是墙体的对应关系
        /// </summary>
        private Dictionary<string, ConstructTypeID> _dicCachAsWall { get; set; }

        /// <summary>
        /// 构件属性图元参数管理器
        /// </summary>
        private IRevitModelManager _revitModelManager;

        #endregion Private Fields

        #region Public Constructors

        public BriraLinTreeNode()
            : base()
        {
        }

        #endregion Public Constructors

        #region Public Methods

        public void Initialize()
        {
            var rootNode = new BriraLinNode("BriraLin", this);
        }

        public int GetBriraLinCategoryId(Element element)
        {
            // Enum.Parse accepts the numeric string of the category id and does not require it to
            // be a defined ConstructType member, so the result is the category id itself:
            // "-2000011" gives -2000011. A null Category throws.
            var ccId = (ConstructType)System.Enum.Parse(typeof(ConstructType), element.Category.Id.ToString());
            return (int)ccId;
        }

        public ModelTreeNode GetNode(Element element)
        {
            ModelTreeNode node;

            // Same conversion as GetBriraLinCategoryId. TryGetValue leaves node null when no entry
            // has that key, so callers get null rather than an exception.
            var ccId = (ConstructType)System.Enum.Parse(typeof(ConstructType), element.Category.Id.ToString());

            this.Categories.TryGetValue((int)ccId, out node);

            return node;
        }

        public static BriraLin.RvtWrapper.Core.DB.IGroup GetElementGroup(BriraLin.RvtWrapper.Core.DB.IElement rvtElement, IRevitModelManager _revitModelManager)
        {
            var rvtModel = _revitModelManager.RacRevitModel;
            var cce = _revitModelManager.ConstructComponentHandler.GetComponentElement(rvtElement);
            // A group is taken only when a component record exists, its GroupId is non-zero and
            // its ComponentGroup is set. Any other case returns null without reading the model.
            var group = !(cce == null || cce.GroupId == 0 || cce.ComponentGroup == null) ? cce.ComponentGroup : null;
            if (group != null)
            {
                // The Revit element is fetched by the record's RvtGroupElementId. The as-cast
                // yields null when that element is not an IGroup.
                var revitGroup = rvtModel.Ext_GetElement(cce.RvtGroupElementId);
                return revitGroup as BriraLin.RvtWrapper.Core.DB.IGroup;
            }

            return null;
        }

        #region privateMethod

        private int GetBriraLinCategoryIdFromWrapperElement(BriraLin.RvtWrapper.Core.DB.IElement element)
        {
            int result = 6048;

            // The cast is to the parameter's own type, so itelement is null only when element
            // itself is null.
            var itelement = element as BriraLin.RvtWrapper.Core.DB.IElement;

            if (itelement == null)
                return 6048; ;

            // Several categories share one code: Floors and Stairs both give 6004, and Ramps,
            // StairsRailing, Entourage, StairsSupports and StairsRailingBaluster all give 6005.
            // Any category not listed keeps the starting value 6048.
            switch (itelement.Category.Id)
            {
                case (int)BuiltInCategory.OST_Doors: result = 6001; break;
                case (int)BuiltInCategory.OST_Windows: result = 6002; break;
                case (int)BuiltInCategory.OST_Walls: result = 6003; break;
                case (int)BuiltInCategory.OST_Floors:
                case (int)BuiltInCategory.OST_Stairs: result = 6004; break;
                case (int)BuiltInCategory.OST_Ramps:
                case (int)BuiltInCategory.OST_StairsRailing:
                case (int)BuiltInCategory.OST_Entourage:
                case (int)BuiltInCategory.OST_StairsSupports:
                case (int)BuiltInCategory.OST_StairsRailingBaluster: result = 6005; break;
                case (int)BuiltInCategory.OST_SWallRectOpening: result = 6006; break;
                case (int)BuiltInCategory.OST_Roofs: result = 6007; break;
                case (int)BuiltInCategory.OST_Ceilings: result = 6009; break;
                case (int)BuiltInCategory.OST_CurtainWallMullions:
                case (int)BuiltInCategory.OST_CurtainWallPanels: result = 6010; break;
                case (int)BuiltInCategory.OST_Parts: result = 6016; break;
                case (int)BuiltInCategory.OST_Levels: result = 6043; break;
                case (int)BuiltInCategory.OST_Viewers: result = 6021; break;
                case (int)BuiltInCategory.OST_SketchLines: result = 6022; break;
                case (int)BuiltInCategory.OST_AreaSchemes: result = 6023; break;
                case (int)BuiltInCategory.OST_AreaSchemeLines: result = 6024; break;
                case (int)BuiltInCategory.OST_Areas: result = 6025; break;
                case (int)BuiltInCategory.OST_Mass: result = 6026; break;
                case (int)BuiltInCategory.OST_IOSAttachedDetailGroups:
                case (int)BuiltInCategory.OST_IOSDetailGroups: result = 6027; break;
                case (int)BuiltInCategory.OST_IOSModelGroups: result = 6028; break;
                case (int)BuiltInCategory.OST_Grids: result = 6041; break;
                case (int)BuiltInCategory.OST_FabricReinforcement: result = 6045; break;
                case (int)BuiltInCategory.OST_FabricAreas: result = 6046; break;
            }
            return result;
        }

        private int GetBriraLinCategoryId(BriraLin.RvtWrapper.Core.DB.IElement element)
        {
            int result = 6048;

            var itelement = element as BriraLin.RvtWrapper.Core.DB.IElement;

            if (itelement == null)
                return 6048; ;

            return result;
        }

        #endregion

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// 更新构件组中状态信息
        /// </summary>
        private void UpdateBriraLin(BriraLinNode node, string categoryName, object element)
        {
        }

        #endregion Private Methods
    }
}
