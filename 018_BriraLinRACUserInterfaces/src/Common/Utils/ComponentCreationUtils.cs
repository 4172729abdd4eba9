/*
 * Passes the active Revit document to ComponentCreationProxy to create components or look up
 * definitions. It also has a helper that splits a room's boundary into outer and inner curve
 * lists. The two creation overloads differ only in taking one profession or a list of them.
 */
namespace BriraLin.RAC.UserInterfaces.Common.Utils {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using Core.UI;
    using Properties;
    using RvtWrapper;
    using RvtWrapper.Core.DB;
    using RvtWrapper.Core.DB.Architecture;
    using Utils;
    using BriraLin.RAC.Core.DB.Component.Defines;
    using Modeling.Core.Bases.Utils;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Core.DB.Component.Instances;

    public static class ComponentCreationUtils {
        public static IElement CreateComponent(ModelDefine modelDefine, ProfessionProperty profession, ModelInstance component = null) {
            var doc = RevitGlobalsUtils.Current.App.ActiveDocument;
            var host = ComponentCreationProxy.Instance.CreateComponent(doc, modelDefine, profession, component);

            return host;
        }

        public static IElement CreateComponent(ModelDefine modelDefine, IList<ProfessionProperty> professions, ModelInstance component = null) {
            var doc = RevitGlobalsUtils.Current.App.ActiveDocument;
            var host = ComponentCreationProxy.Instance.CreateComponent(doc, modelDefine, professions, component);

            return host;
        }

        public static void CreateZhuangShiByRoom(ModelDefine modelDefine, IRoom room) {
            ComponentCreationProxy.Instance.CreateComponent(modelDefine, room);
        }

        /// <summary>
        /// The first boundary loop is taken as the outer one. Each later loop is reversed in place
        /// and its curves are appended to innerCurves. A room with no boundary yields two empty
        /// lists.
        /// </summary>
        public static void GetRoomZhuangShiCurves(IRoom rmParm, out IList<ICurve> innerCurves, out IList<ICurve> outterCurves) {
            innerCurves = new List<ICurve>();

            IList<IList<ICurve>> bound = rmParm.GetBoundarySegments().Select(loop => (IList<ICurve>)loop.Select(segment => segment.Curve).ToList()).ToList();

            outterCurves = bound.Count == 0 ? new List<ICurve>() : bound[0];

            for(int i = 1; i < bound.Count; i++) {
                ReverseCurves(bound[i]);
                foreach(var curve in bound[i])
                    innerCurves.Add(curve);
            }
        }

        public static ModelDefine GetDefine(Guid definerId, ComponentProperty cmptProp) {
            var doc = RevitGlobalsUtils.Current.App.ActiveDocument;
            return ComponentCreationProxy.Instance.GetDefine(doc, definerId);
        }

        /// <summary>
        /// Reverses both the order of the list and the direction flag of each 2D curve, so the loop
        /// is walked the other way; for example [a,b,c] becomes [c,b,a]. Non-2D curves keep their
        /// flag.
        /// </summary>
        private static void ReverseCurves(IList<ICurve> lst) {
            // The reversed copy is written back element by element so the caller's list object,
            // still held in bound[i], sees the new order.
            var reversed = new List<ICurve>(lst);
            reversed.Reverse();
            for(int i = 0; i < lst.Count; i++)
                lst[i] = reversed[i];
            foreach(var curve in lst) {
                if (curve.IsCurve2D)
                    curve.Reversed = !curve.Reversed;
            }
        }

    }
}
