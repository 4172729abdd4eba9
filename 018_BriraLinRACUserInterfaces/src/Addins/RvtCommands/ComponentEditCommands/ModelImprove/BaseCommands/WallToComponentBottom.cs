namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands {
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using BriraLin.Framework;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.Component.Types;

    /// <summary>
    /// Moves the bottom of each wall down to the underside of the elements it stands in (floors,
    /// beams ... as the subclass names them by category or component type): a wall whose base
    /// lies within such an element gets the base offset that puts its bottom at that element's
    /// underside.
    /// </summary>
    public abstract class WallToComponentBottom : BaseCommand {
        /// <summary>
        /// About one millimetre in feet, the model's length unit.
        /// </summary>
        private const double Tolerance = 0.00328083989501312;

        protected abstract string TransactionName { get; }

        protected abstract IList<ComponentType> IntersectsComponentTypes { get; }

        protected abstract IList<BuiltInCategory> IntersectsCategories { get; }

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements) {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (this.ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;
            this.ValidateDocument(uiDocument.Document);
            this.ComponentImprove(uiDocument.Document);
            return Result.Succeeded;
        }

        /// <summary>
        /// Moves the walls of the document in one transaction. Returns how many walls were moved.
        /// </summary>
        public int ComponentImprove(Document document) {
            var walls = new FilteredElementCollector(document).OfClass(typeof(Wall)).Cast<Wall>().ToList();
            int moved = 0;
            using (var transaction = new Transaction(document, this.TransactionName)) {
                transaction.Start();
                foreach (var wall in walls) {
                    if (this.MoveBottom(document, wall)) {
                        moved++;
                    }
                }
                transaction.Commit();
            }
            return moved;
        }

        private bool MoveBottom(Document document, Wall wall) {
            BoundingBoxXYZ box = wall.get_BoundingBox(null);
            Parameter baseLevel = wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);
            Parameter baseOffset = wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET);
            var level = baseLevel == null ? null : document.GetElement(baseLevel.AsElementId()) as Level;
            if (box == null || level == null || baseOffset == null || baseOffset.IsReadOnly)
                return false;

            double bottom = level.Elevation + baseOffset.AsDouble();
            double newBottom = bottom;
            foreach (var element in this.GetIntersectElements(document, new Outline(box.Min, box.Max))) {
                BoundingBoxXYZ elementBox = element.get_BoundingBox(null);
                // Only an element the wall's bottom lies in counts; the wall goes down to its
                // underside, never up.
                if (elementBox != null && elementBox.Min.Z < newBottom - Tolerance && elementBox.Max.Z >= bottom - Tolerance) {
                    newBottom = elementBox.Min.Z;
                }
            }
            if (newBottom < bottom - Tolerance) {
                baseOffset.Set(newBottom - level.Elevation);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The elements of the subclass's categories, and those mapped to components of its
        /// component types, whose boxes meet the wall's.
        /// </summary>
        private IList<Element> GetIntersectElements(Document document, Outline outline) {
            var found = new List<Element>();
            if (this.IntersectsCategories != null && this.IntersectsCategories.Count > 0) {
                found.AddRange(new FilteredElementCollector(document)
                    .WherePasses(new BoundingBoxIntersectsFilter(outline))
                    .WherePasses(new LogicalOrFilter(this.IntersectsCategories.Select(c => (ElementFilter)new ElementCategoryFilter(c)).ToList()))
                    .WhereElementIsNotElementType()
                    .ToElements());
            }
            if (this.IntersectsComponentTypes != null && this.IntersectsComponentTypes.Count > 0) {
                var componentManager = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel.ModelComponentManager;
                var ids = new FilteredElementCollector(document).WherePasses(new BoundingBoxIntersectsFilter(outline)).ToElementIds();
                foreach (var id in ids) {
                    var instances = componentManager.GetModelInstances(document.GetElement(id).UniqueId);
                    if (instances.Any(i => this.IntersectsComponentTypes.Contains(i.ComponentDef.TypeId)) && found.All(f => f.Id != id)) {
                        found.Add(document.GetElement(id));
                    }
                }
            }
            return found;
        }
    }
}
