/*
 * Finds the storey shown in the active view and the exterior-wall record the project keeps for it,
 * and turns such records and a model's components into Revit elements. The watcher resolves the
 * active model through the container, matches the view's level to a storey, then looks that storey
 * up in the model's exterior-wall manager. The extensions map wall records, file paths and
 * component codes to documents and elements.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ViewModels
{
    /// <summary>The storey of the active view with its exterior walls (as the project's exterior-wall search keeps them).</summary>
    public static class LayersWithLocationWatcher
    {
        public static LayerStructure CurrentCurrentLayerStruture
        {
            get
            {
                IRevitModelManager manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
                IView view = model == null || model.ModelDoc == null ? null : model.ModelDoc.ActiveView;
                // Storeys are matched to the view's level by its integer id as text: level id 311
                // matches the storey whose RvtId is "311".
                string levelId = view == null || view.LevelId == null ? null : view.LevelId.IntegerValue.ToString();
                Layer layer = model == null ? null : model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == levelId);
                WallExtraDataOneLayer walls = null;
                if (layer != null && model.ExternalWallsWithLayersManager != null)
                {
                    // Entries with a null key are skipped, and where several entries share the
                    // storey's id, the first one is taken.
                    walls = model.ExternalWallsWithLayersManager.ExternalWallInfo.Where(kv => kv.Key != null && kv.Key.Id == layer.Id).Select(kv => kv.Value).FirstOrDefault();
                }
                // ExternalWall is never null: with no storey or no record, an empty record is
                // returned, so callers can read its walls without a check.
                return new LayerStructure { Layer = layer, ExternalWall = walls ?? new WallExtraDataOneLayer() };
            }
        }
    }

    /// <summary>A storey and its exterior walls.</summary>
    public class LayerStructure
    {
        public Layer Layer { get; set; }

        public WallExtraDataOneLayer ExternalWall { get; set; }
    }

    public static class BoundaryDocumentExtensions
    {
        /// <summary>The elements of the storey's exterior walls that pass the filter.</summary>
        public static IEnumerable<Element> GetDependElementOfLayer(this Document document, WallExtraDataOneLayer walls, Autodesk.Revit.DB.ElementFilter filter)
        {
            // Each wall is found by its exterior wall's UniqueId when it has one, else by its
            // instance's RvtId; walls with neither, ids the document lacks, and elements the
            // filter rejects are dropped.
            return walls.WallData
                .Select(w => w.ExteriorWall != null ? w.ExteriorWall.UniqueId : w.WallInstance == null ? null : w.WallInstance.RvtId)
                .Where(id => id != null).Select(document.GetElement).Where(e => e != null && filter.PassesFilter(e)).ToList();
        }

        /// <summary>The document of the model of that file (the active one when no model is of it).</summary>
        public static IDocument GetDocument(this IRevitModelManager manager, string file)
        {
            // An empty or null file name matches no model, so the active model's document is
            // returned.
            IRevitModel model = manager.RevitModels.FirstOrDefault(m => m.ModelDoc != null && !string.IsNullOrEmpty(file) && m.ModelDoc.PathName == file);
            return (model ?? manager.ActiveRevitModel).ModelDoc;
        }

        /// <summary>The elements of the document's components whose code begins with the code.</summary>
        public static IEnumerable<Element> GetLinkedInstanceElementByComponentCodeBeginWith(this IDocument document, string code)
        {
            // Unlike GetExportedValueOrDefault above, GetExportedValue throws when no manager is
            // exported.
            IRevitModelManager manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            IRevitModel model = manager.GetRevitModel(document);
            // The Revit document is reached through the wrapper's Document type; a document of any
            // other type fails this cast.
            Document revitDocument = ((BriraLin.RvtWrapper.DB.Document)document).RvtDocument;
            IEnumerable<ModelInstance> components = model == null ? Enumerable.Empty<ModelInstance>() : model.ModelComponentManager.GetAllComponentInstances();
            // The match is a prefix: code "0101" selects components coded "010102". A document
            // that belongs to no model gives an empty list.
            return components.Where(c => c.ComponentDef != null && c.ComponentDef.Code != null && c.ComponentDef.Code.StartsWith(code))
                .Select(c => revitDocument.GetElement(c.RvtId)).Where(e => e != null).ToList();
        }
    }
}
