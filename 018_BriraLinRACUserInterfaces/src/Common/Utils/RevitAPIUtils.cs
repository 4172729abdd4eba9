/*
 * Extension and static helpers over the Revit API: selection edits, lookups of family symbols,
 * parameters and elements, task dialog shortcuts, transaction group wrappers that pass on the
 * returned status, and boundary segment accessors. Each selection helper reads the current ids,
 * builds a new list and replaces the whole selection in one SetElementIds call.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    public static class RevitAPIUtils
    {
        public static void SelectionClear(this Selection selection)
        {
            // Passing an empty list clears the selection, because SetElementIds replaces the
            // selection rather than adding to it.
            selection.SetElementIds(new List<ElementId>());
        }

        public static void SelectionAdd(this Selection selection, ICollection<Element> elements)
        {
            // Family types and in-place families are dropped before their ids are taken; every
            // other element, including a loadable family, passes.
            var ids = elements.Where(it =>
            {
                if (it is FamilySymbol) return false;
                var family = (it as Family);
                return !(family != null && family.IsInPlace);
            }).Select(it => it.Id).ToList();

            // Distinct keeps an id that is already selected from appearing twice; for example,
            // selected {5,7} plus {7,9} gives {5,7,9}.
            selection.SetElementIds(selection.GetElementIds().Concat(ids).Distinct().ToList());
        }

        public static void SelectionRemove(this Selection selection, ICollection<Element> elements)
        {
            // Except yields the selected ids that are not among the given elements, with
            // duplicates removed, so removing elements that are not selected leaves the selection
            // as it was.
            var ids = selection.GetElementIds().Except(elements.Select(it => it.Id)).ToList();
            selection.SetElementIds(ids);
        }

        public static IList<FamilySymbol> GetFamilySymbols(this Family family)
        {
            return family.Symbols.Cast<FamilySymbol>().ToList();
        }

        public static Parameter GetParameter(this Element element, string name)
        {
            return element.LookupParameter(name);
        }

        public static Element GetElement(this Document document, ModelInstance instance)
        {
            // The instance's Revit id is the element's unique id in this document; the result is
            // null when no element has that id.
            return document.GetElement(instance.RvtId);
        }

        public static TaskDialogResult Show(string title, string content)
        {
            return TaskDialog.Show(title, content);
        }

        public static TaskDialogResult Show(string title, string content, TaskDialogCommonButtons buttons)
        {
            return TaskDialog.Show(title, content, buttons);
        }

        public static TaskDialogResult Show(string title, string content, TaskDialogCommonButtons buttons, TaskDialogResult defaultButton)
        {
            return TaskDialog.Show(title, content, buttons, defaultButton);
        }

        #region TransactionGroup
        public static TransactionStatus TransactionGroupStart(this TransactionGroup group)
        {
            return group.Start();
        }

        public static TransactionStatus TransactionGroupStart(this TransactionGroup group, string name)
        {
            return group.Start(name);
        }

        public static TransactionStatus TransactionGroupRollBack(this TransactionGroup group)
        {
            return group.RollBack();
        }

        public static TransactionStatus TransactionGroupAssimilate(this TransactionGroup group)
        {
            return group.Assimilate();
        }
        #endregion

        public static Element GetElement(this BoundarySegment segment, Document document)
        {
            // The Element member is bound at run time through dynamic, so the compiler does not
            // check that BoundarySegment exposes it.
            dynamic dynamicSegment = segment;
            return dynamicSegment.Element;
        }

        public static Curve GetSegmentCurve(this BoundarySegment segment)
        {
            return segment.Curve;
        }
    }
}
