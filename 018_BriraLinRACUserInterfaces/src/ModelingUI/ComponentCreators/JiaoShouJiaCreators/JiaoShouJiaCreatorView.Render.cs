using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators
{
    /// <summary>The window's components rendered on lines.</summary>
    public partial class JiaoShouJiaCreatorView
    {
        /// <summary>The window's view model (its binding source).</summary>
        public new JiaoShouJiaCreatorViewModel DataContext
        {
            get { return base.DataContext as JiaoShouJiaCreatorViewModel; }
            set { base.DataContext = value; }
        }

        /// <summary>
        /// A component of the definition on each line's element (a line already the definition's
        /// component gets none), on the definition's storey; they join the project when confirmed.
        /// </summary>
        public IList<ModelInstance> RenderModels(ModelDefine define, IList<Curve> curves, IComponentShow show)
        {
            IRevitModel model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            var document = ((BriraLin.RvtWrapper.DB.Document)model.ModelDoc).RvtDocument;
            DataContext.Layer = model.ProjLayerMgr.Layers.FirstOrDefault(l => l.Id == define.LayerId);
            var lines = new FilteredElementCollector(document).OfClass(typeof(CurveElement)).Cast<CurveElement>().ToList();
            foreach (Curve curve in curves)
            {
                CurveElement element = lines.FirstOrDefault(e => e.GeometryCurve != null
                    && e.GeometryCurve.GetEndPoint(0).IsAlmostEqualTo(curve.GetEndPoint(0)) && e.GeometryCurve.GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(1)));
                if (element == null || model.ModelComponentManager.GetModelInstances(element.UniqueId).Any(i => i.ComponentDef == define))
                {
                    continue;
                }
                DataContext.RenderedComponents.Add(model.ModelComponentManager.CreateComponentInstance(element.UniqueId, define));
            }
            return DataContext.RenderedComponents.ToList();
        }
    }
}
