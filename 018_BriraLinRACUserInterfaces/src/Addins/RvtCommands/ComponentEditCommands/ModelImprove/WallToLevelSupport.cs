using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove
{
    /// <summary>
    /// Notes to the user, shown as balloon tips.
    /// </summary>
    public static class LogWriter
    {
        public static void ShowBalloonTip(string title, string text)
        {
            BalloonTip.Show("2", title + Environment.NewLine + text, 0, 0);
        }
    }

    /// <summary>
    /// Runs an action on the user interface's thread.
    /// </summary>
    public static class UIThreadInvoke
    {
        public static void Invoke<T1, T2>(Action<T1, T2> action, T1 first, T2 second)
        {
            var application = Application.Current;
            if (application == null || application.Dispatcher.CheckAccess())
                action(first, second);
            else
                application.Dispatcher.Invoke(action, first, second);
        }
    }

    /// <summary>
    /// Whether a wall must stay as it is: a structural wall is kept in step with the structure.
    /// </summary>
    public class ParameterSyncEntity
    {
        public bool MustSync { get; set; }
    }

    /// <summary>
    /// What the wall-to-level command asks of documents, walls and parameters.
    /// </summary>
    public static class WallToLevelExtensions
    {
        extension(Wall wall)
        {
            /// <summary>
            /// The wall as the element whose parameters are read.
            /// </summary>
            public Element FamilyInstance
            {
                get { return wall; }
            }
        }

        public static string GetValueString(this Parameter parameter)
        {
            return parameter.AsValueString();
        }

        public static bool IsTrimedNotEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text) && text.Trim().Length != 0;
        }

        /// <summary>
        /// The elements of the class in the document (element types too when asked).
        /// </summary>
        public static IEnumerable<Element> GetElementsByType(this Document document, Type type, bool withTypes)
        {
            var collector = new FilteredElementCollector(document).OfClass(type);
            return withTypes ? collector.ToElements() : collector.WhereElementIsNotElementType().ToElements();
        }

        public static IEnumerable<ElementId> GetElementIds(this Document document, ElementId[] ids)
        {
            return ids.Where(id => document.GetElement(id) != null);
        }

        public static IDictionary<ElementId, Element> GetElementsAndTheirIds(this Document document, IEnumerable<ElementId> ids)
        {
            return ids.Select(document.GetElement).Where(e => e != null).ToDictionary(e => e.Id);
        }

        /// <summary>
        /// One entity per element: a structural wall must stay in step.
        /// </summary>
        public static IList<ParameterSyncEntity> GetParameterSyncEntities(this Element element)
        {
            var wall = element as Wall;
            return new List<ParameterSyncEntity> { new ParameterSyncEntity { MustSync = wall != null && wall.StructuralUsage != Autodesk.Revit.DB.Structure.StructuralWallUsage.NonBearing } };
        }
    }
}
