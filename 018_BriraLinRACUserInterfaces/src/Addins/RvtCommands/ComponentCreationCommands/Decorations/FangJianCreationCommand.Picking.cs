/*
 * Supports the room command's picking and housekeeping. Check stops the command when no project
 * document is open and otherwise hands the document to ValidateDocument. The ISelectionFilter
 * classes limit interactive picks to walls, pipes, room separation lines, or elements of named
 * categories. PreviewControl holds a picked floor's edges and type and turns that type into an id.
 * AddInUtility builds a temp directory for each document, which ClearDirectory can remove.
 * ProcessDialog keeps at most one progress window in a static field, so Start and Close go in
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    public partial class FangJianCreationCommand
    {
        /// <summary>The room window works in an open project document.</summary>
        private void Check(UIDocument uidoc)
        {
            // Both null checks run before ValidateDocument, so it always gets a document; the
            // exception carries the prompt the user sees.
            if (uidoc == null || uidoc.Document == null)
            {
                throw new ExchangeAbortPromptException("请先打开项目文件，再做此操作");
            }
            ValidateDocument(uidoc.Document);
        }
    }

    /// <summary>Walls only.</summary>
    internal class WallPickFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem) { return elem is Wall; }
        /// <summary>
        /// AllowReference accepts every reference in these filters, so AllowElement alone decides
        /// what can be picked.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>Pipes only.</summary>
    internal class PipePickFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem) { return elem is Pipe; }
        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>Room separation lines only.</summary>
    internal class RoomSeparationLinePickFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            // Category can be null on some elements, so it is checked before its id is compared
            // with the built-in category's integer value.
            return elem is CurveElement && elem.Category != null && elem.Category.Id.IntegerValue == (int)BuiltInCategory.OST_RoomSeparationLines;
        }
        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>
    /// Elements of the given categories, or of the category the window names (柱: architectural
    /// and structural columns; 楼板: floors).
    /// </summary>
    internal class FamilyInstancePickFilter : ISelectionFilter
    {
        private readonly HashSet<int> categories;

        /// <summary>
        /// Any name other than 柱 or 楼板 maps to no categories, and the filter then rejects every
        /// element.
        /// </summary>
        public FamilyInstancePickFilter(string categoryName) : this(CategoriesOf(categoryName)) { }

        public FamilyInstancePickFilter(BuiltInCategory[] categories)
        {
            // Categories are kept as integer ids to match Category.Id.IntegerValue in
            // AllowElement; the set drops duplicates.
            this.categories = new HashSet<int>(categories.Select(c => (int)c));
        }

        internal static BuiltInCategory[] CategoriesOf(string categoryName)
        {
            switch (categoryName)
            {
                case "柱": return new[] { BuiltInCategory.OST_Columns, BuiltInCategory.OST_StructuralColumns };
                case "楼板": return new[] { BuiltInCategory.OST_Floors };
                default: return new BuiltInCategory[0];
            }
        }

        public bool AllowElement(Element elem)
        {
            // Null element or category is rejected rather than thrown on.
            return elem != null && elem.Category != null && categories.Contains(elem.Category.Id.IntegerValue);
        }

        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>Elements of the named category that have top faces (楼板: floors).</summary>
    internal class FamilyInstanceTopFacePickFilter : ISelectionFilter
    {
        private readonly FamilyInstancePickFilter byCategory;

        public FamilyInstanceTopFacePickFilter(string categoryName)
        {
            byCategory = new FamilyInstancePickFilter(categoryName);
        }

        /// <summary>
        /// Both checks must pass. With 楼板, floors are host objects and pass. With 柱, columns are
        /// family instances, not host objects, so no element gets through.
        /// </summary>
        public bool AllowElement(Element elem) { return elem is HostObject && byCategory.AllowElement(elem); }
        public bool AllowReference(Reference reference, XYZ position) { return true; }
    }

    /// <summary>
    /// A picked floor's top face: its edges and its type, whose layers are the floor finish the
    /// rooms stand on.
    /// </summary>
    internal class PreviewControl
    {
        public ElementType _materialElement;
        public CurveArray profile = new CurveArray();
        public ElementId matInstanceId = ElementId.InvalidElementId;

        public void DefineMaterial(Document document)
        {
            // With no type set, the id falls back to InvalidElementId, so callers test the id
            // rather than the type for null.
            matInstanceId = _materialElement == null ? ElementId.InvalidElementId : _materialElement.Id;
        }
    }

    /// <summary>Removes a directory the command's window wrote, with what is in it.</summary>
    internal static class InternalMethodsForServices
    {
        public static void ClearDirectory(string path)
        {
            // An empty path or a missing directory is a no-op; the true argument also deletes
            // files and subdirectories.
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations.AddInUtility
{
    /// <summary>The document's file and the directory for this document's temporary data.</summary>
    internal static class AddInUtility
    {
        public static string GetRvtFilePath(Document document)
        {
            // An unsaved document has an empty PathName, so this can return an empty string even
            // for a real document.
            return document == null ? string.Empty : document.PathName;
        }

        public static string GetRvtTempFileDataFileName(Document document)
        {
            // A document saved as A.rvt gives the folder BriraLin\FangJian\A under the temp path.
            // An unsaved one uses its Title instead. A null document gives the FangJian folder
            // itself.
            string name = document == null ? "" : (string.IsNullOrEmpty(document.PathName) ? document.Title : Path.GetFileNameWithoutExtension(document.PathName));
            return Path.Combine(Path.GetTempPath(), "BriraLin", "FangJian", name ?? "");
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations.ProcessDialog
{
    /// <summary>A small window shown while rooms are being created.</summary>
    internal static class ProcessDialog
    {
        private static Window window;

        public static bool IsOpen
        {
            get { return window != null; }
        }

        public static void Start()
        {
            // Calling Start while a window is open does nothing, so only one window exists at a
            // time.
            if (window != null) return;
            window = new Window
            {
                Title = "房间",
                Width = 260,
                Height = 90,
                WindowStyle = WindowStyle.ToolWindow,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Content = new TextBlock { Text = "正在创建房间…", Margin = new Thickness(16) }
            };
            // Show returns at once (unlike ShowDialog), so room creation goes on while the window
            // is up.
            window.Show();
        }

        public static void Close()
        {
            if (window == null) return;
            window.Close();
            // A closed WPF window can't be shown again, so clearing the field lets the next Start
            // make a new one.
            window = null;
        }
    }
}
