/*
 * Holds the element ids gathered for one Revit model, tied to that model when it is built;
 * LocateComponentManager keeps one of these per model and picks the right one with BelongTo.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Common.ErrorMessageCaptureAndDeal;

namespace BriraLin.RAC.UserInterfaces.Common.LocateComponent
{
    /// <summary>
    /// 定位构件信息
    /// </summary>
    public class LocateComponentInfo
    {
        /// <summary>
        /// 定位构件信息
        /// </summary>
        /// <param name="revitModel"></param>
        public LocateComponentInfo( IRevitModel revitModel )
        {
            this.revitModel = revitModel;
            // Starts empty, and the setter is private, so only the list's contents change, never
            // the list object.
            this.ElementIds = new List<ElementId>();
        }

        private readonly IRevitModel revitModel;

        public List<ElementId> ElementIds{ get; private set; }


        /// <summary>
        /// 判断是否为给定项目模型信息
        /// </summary>
        /// <param name="revitModel"></param>
        /// <returns></returns>
        public bool BelongTo(IRevitModel revitModel)
        {
            // The model's own Equals decides the match, so two model objects that compare equal
            // share one record.
            return this.revitModel.Equals( revitModel );
        }
    }
}
