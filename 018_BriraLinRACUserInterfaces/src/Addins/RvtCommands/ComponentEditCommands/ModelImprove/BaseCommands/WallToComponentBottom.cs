namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    /// <summary>
    /// Moves the bottom of each wall down to the bottom of the elements it stands in (floors,
    /// beams ... as the subclass names them): a wall whose base lies within such an element gets
    /// a base offset that puts its bottom at that element's underside.
    /// </summary>
    public abstract class WallToComponentBottom : ModelImproveBaseCommand {
        /// <summary>
        /// About one millimetre in feet, the model's length unit.
        /// </summary>
        private const double Tolerance = 0.00328083989501312;

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements) {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (this.ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;
            this.RvtDocument = uiDocument.Document;
            this.ActiveView = uiDocument.ActiveView;
            this.ValidateDocument(this.RvtDocument);
            this.ComponentImprove((done, total, text) => { });
            return this.IsCancel ? Result.Cancelled : Result.Succeeded;
        }

        public override void ComponentImprove(Action<int, int, string> progress) {
            var walls = new FilteredElementCollector(this.RvtDocument).OfClass(typeof(Wall)).Cast<Wall>().ToList();
            using (var transaction = new Transaction(this.RvtDocument, this.TransactionName)) {
                transaction.Start();
                this.SetFailureHandlingOptions(transaction, new ModelImproveFailuresPreprocessor());
                for (int i = 0; i < walls.Count && !this.IsCancel; i++) {
                    this.MoveBottom(walls[i]);
                    progress(i + 1, walls.Count, this.TransactionName);
                }
                if (this.IsCancel) {
                    transaction.RollBack();
                    return;
                }
                transaction.Commit();
            }
        }

        private void MoveBottom(Wall wall) {
            BoundingBoxXYZ box = wall.get_BoundingBox(null);
            Parameter baseLevel = wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);
            Parameter baseOffset = wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET);
            var level = baseLevel == null ? null : this.RvtDocument.GetElement(baseLevel.AsElementId()) as Level;
            if (box == null || level == null || baseOffset == null || baseOffset.IsReadOnly)
                return;

            double bottom = level.Elevation + baseOffset.AsDouble();
            double newBottom = bottom;
            foreach (var element in this.GetIntersectElements(new Outline(box.Min, box.Max))) {
                BoundingBoxXYZ elementBox = element.get_BoundingBox(null);
                // Only an element the wall's bottom lies in counts; the wall goes down to its
                // underside, never up.
                if (elementBox != null && elementBox.Min.Z < newBottom - Tolerance && elementBox.Max.Z >= bottom - Tolerance) {
                    newBottom = elementBox.Min.Z;
                }
            }
            if (newBottom < bottom - Tolerance) {
                baseOffset.Set(newBottom - level.Elevation);
            }
        }

        /// <summary>
        /// Elements of the subclass's categories (and component types) whose boxes meet the wall's.
        /// </summary>
        private IEnumerable<Element> GetIntersectElements(Outline outline) {
            var found = new List<Element>();
            if (this.IntersectsCategories != null && this.IntersectsCategories.Count > 0) {
                found.AddRange(new FilteredElementCollector(this.RvtDocument)
                    .WherePasses(new BoundingBoxIntersectsFilter(outline))
                    .WherePasses(new ElementMulticategoryFilter(this.IntersectsCategories.ToList()))
                    .WhereElementIsNotElementType()
                    .ToElements());
            }
            var byType = this.GetIntersectComponent(outline);
            if (byType != null) {
                found.AddRange(byType.Where(e => found.All(f => f.Id != e.Id)));
            }
            return found;
        }
    }
}
