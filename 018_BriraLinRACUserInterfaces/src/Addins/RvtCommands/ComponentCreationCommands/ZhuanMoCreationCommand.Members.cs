using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// The members the brick-mould command names beside its own text: the family instance an
    /// instance is bound to, and the filter of the elements the moulds are laid round.
    /// </summary>
    public partial class ZhuanMoCreationCommand
    {
        /// <summary>
        /// Places a family instance of the first type of the family named after the instance's
        /// type, where the instance's element stands.
        /// </summary>
        private Element UpdateRevitFamilyInstance(ModelInstance instance)
        {
            Family family = new FilteredElementCollector(this._currentDoc).OfClass(typeof(Family)).Cast<Family>().First(f => f.Name == instance.TypeName);
            var symbol = (FamilySymbol)this._currentDoc.GetElement(family.GetFamilySymbolIds().First());
            Element element = GetElement(instance);
            XYZ point = element == null ? XYZ.Zero
                : element.Location is LocationPoint ? ((LocationPoint)element.Location).Point
                : element.Location is LocationCurve ? ((LocationCurve)element.Location).Curve.Evaluate(0.5, true) : XYZ.Zero;
            return this._currentDoc.Create.NewFamilyInstance(point, symbol, StructuralType.NonStructural);
        }

        /// <summary>Lets through the elements of the given category (the foundations the moulds go round).</summary>
        private class SelRoomForBaseloopFilter : ISelectionFilter
        {
            private readonly ElementId categoryId;

            public SelRoomForBaseloopFilter(ElementId categoryId)
            {
                this.categoryId = categoryId;
            }

            public bool AllowElement(Element elem)
            {
                return elem.Category != null && elem.Category.Id == this.categoryId;
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return true;
            }
        }
    }
}
