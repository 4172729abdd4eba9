/*
 * Exposes Revit IFC export settings through the core interface by holding a Revit IFCExportOptions
 * and forwarding each property to it. One constructor wraps an existing Revit object, another
 * creates fresh default options, and the third reuses the Revit object held by another wrapper.
 * Enum and element id values are converted at each get and set.
 */
namespace BriraLin.RvtWrapper.DB
{
    internal class IFCExportOptions : Core.DB.IIFCExportOptions
    {
        internal IFCExportOptions(Autodesk.Revit.DB.IFCExportOptions ifcExportOptions)
        {
            RvtIFCExportOptions = ifcExportOptions;
        }

        internal IFCExportOptions()
        {
            RvtIFCExportOptions = new Autodesk.Revit.DB.IFCExportOptions();
        }

        internal IFCExportOptions(Core.DB.IIFCExportOptions ifcExportOptions)
        {
            // Takes the same Revit object, not a copy, so changes through either wrapper show in
            // both; the argument must be this wrapper type.
            RvtIFCExportOptions = ((IFCExportOptions) ifcExportOptions).RvtIFCExportOptions;
        }

        public bool ExportBaseQuantities
        {
            get { return RvtIFCExportOptions.ExportBaseQuantities; }
            set { RvtIFCExportOptions.ExportBaseQuantities = value; }
        }

        public string FamilyMappingFile
        {
            get { return RvtIFCExportOptions.FamilyMappingFile; }
            set { RvtIFCExportOptions.FamilyMappingFile = value; }
        }

        public Core.DB.IFCVersion FileVersion
        {
            // Casts by numeric value, so members of the two IFCVersion enums must share their
            // numbers.
            get { return (Core.DB.IFCVersion) RvtIFCExportOptions.FileVersion; }
            set { RvtIFCExportOptions.FileVersion = (Autodesk.Revit.DB.IFCVersion) value; }
        }

        public Core.DB.IElementId FilterViewId
        {
            // Gives a new ElementId wrapper on each read.
            get { return new ElementId(RvtIFCExportOptions.FilterViewId); }
            // The assigned value must be this library's ElementId wrapper.
            set { RvtIFCExportOptions.FilterViewId = ((ElementId) value).RvtElementId; }
        }

        public int SpaceBoundaryLevel
        {
            get { return RvtIFCExportOptions.SpaceBoundaryLevel; }
            set { RvtIFCExportOptions.SpaceBoundaryLevel = value; }
        }

        public bool WallAndColumnSplitting
        {
            get { return RvtIFCExportOptions.WallAndColumnSplitting; }
            set { RvtIFCExportOptions.WallAndColumnSplitting = value; }
        }

        internal Autodesk.Revit.DB.IFCExportOptions RvtIFCExportOptions { get; private set; }
    }
}
