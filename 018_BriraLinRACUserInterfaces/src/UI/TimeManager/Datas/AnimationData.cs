/*
 * Holds one animation entry: a time window, a Revit DisplacementElement, hidden and selected
 * flags, and the ids and elements it covers. The properties are plain get/set with no checks, so
 * either list may stay null.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DisplacementElement = Autodesk.Revit.DB.DisplacementElement;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas
{
    public class AnimationData
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DisplacementElement DisplacementElement { get; set; }
        /// <summary>
        /// 显示隐藏状态
        /// </summary>
        public bool IsHidden { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// 组件ID
        /// </summary>
        public IList<ElementId> ElementIds { get; set; }
        /// <summary>
        /// 构件
        /// </summary>
        public IList<Element> Elements { get; set; }
    }
}
