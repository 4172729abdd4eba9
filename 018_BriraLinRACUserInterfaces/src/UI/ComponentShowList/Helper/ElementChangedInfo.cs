/*
 * Carries one snapshot of a Revit document change for the component tree. It holds the ids of
 * added, deleted and modified elements, the tree's display mode, visibility and auto-refresh
 * settings, and the affected elements sorted into model, annotation, analytical, CAD and
 * linked-model groups. Every property is a plain get/set over its field except ElementChanged,
 * which is worked out from the three id collections on each read. The nested Effects flags name
 * the parts of the tree a change can touch, so several of them can be combined into one value.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper
{
    public class ElementChangedInfo
    {
        #region 字段区

        private readonly Document _document;

        private ICollection<ElementId> _addedElementIds;
        private ICollection<ElementId> _deletedElementIds;
        private ICollection<ElementId> _modifiedElementIds;

        private ModelTreeStyle _model;

        private bool _modelTreeShowState;

        private bool _autoRefresh;

        private IEnumerable<Element> _modelElements;

        private IEnumerable<Element> _annotationElements;

        private IEnumerable<Element> _analyticalModelElements;

        private IEnumerable<Element> _cadSheetElements;

        private IEnumerable<Element> _rvtLinksElements;

        #endregion

        #region 属性区

        //添加的图元
        public ICollection<ElementId> AddedElementIds
        {
            get { return _addedElementIds; }
            // The setter keeps the caller's collection reference rather than a copy, so ids added
            // to that collection later also change what ElementChanged reports.
            set { _addedElementIds = value; }
        }

        //删除的图元
        public ICollection<ElementId> DeletedElementIds
        {
            get { return _deletedElementIds; }
            set { _deletedElementIds = value; }
        }

        //编辑的图元
        public ICollection<ElementId> ModifiedElementIds
        {
            get { return _modifiedElementIds; }
            set { _modifiedElementIds = value; }
        }

        //元素是否发生变化
        public bool ElementChanged
        {
            get
            {
                // Null and empty collections both count as no change. For example, Added null,
                // Deleted empty and Modified holding two ids gives true, while all three null
                // gives false.
                return (AddedElementIds != null && AddedElementIds.Count > 0) ||
                       (DeletedElementIds != null && DeletedElementIds.Count > 0) ||
                       (ModifiedElementIds != null && ModifiedElementIds.Count > 0);
            }
        }

        //构件树展示方式状态
        public ModelTreeStyle ModelTreeStatus
        {
            get { return _model; }
            set { _model = value; }
        }

        //构件树是否显示状态
        public bool ModelTreeShow
        {
            get { return _modelTreeShowState; }
            set { _modelTreeShowState = value; }
        }

        //是否自动刷新构件树状态
        public bool AutoRefresh
        {
            get { return _autoRefresh; }
            set { _autoRefresh = value; }
        }

        //受影响的模型类构件
        public IEnumerable<Element> ModelElements
        {
            get { return _modelElements; }
            set { _modelElements = value; }
        }

        //受影响的2D类构件
        public IEnumerable<Element> AnnotationElements
        {
            get { return _annotationElements; }
            set { _annotationElements = value; }
        }

        //受影响的分析模型类构件
        public IEnumerable<Element> AnalyticalModelElements
        {
            get { return _analyticalModelElements; }
            set { _analyticalModelElements = value; }
        }

        //受影响的CAD图元
        public IEnumerable<Element> CadSheetElements
        {
            get { return _cadSheetElements; }
            set { _cadSheetElements = value; }
        }

        //受影响的RvtLink族
        public IEnumerable<Element> RvtLinksElements
        {
            get { return _rvtLinksElements; }
            set { _rvtLinksElements = value; }
        }

        #endregion

        #region 公开方法区

        //构件树的影响力
        [Flags]
        public enum Effects
        {
            /// <summary>
            /// Each member is a distinct power of two so members can be OR-ed together, for example
            /// Model | CadSheet is 1 + 8 = 9. Null is zero, so HasFlag(Effects.Null) is true for
            /// any value and cannot test for emptiness.
            /// </summary>
            Null = 0,
            Model = 1,
            Annotation = 2,
            AnalyticalModel = 4,
            CadSheet = 8,
            RvtLinks = 16,
            ClearUp = 32,
            RevitTrans = 64,
        }

        #endregion
    }
}
