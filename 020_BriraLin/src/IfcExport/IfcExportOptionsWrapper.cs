/*
 * Adapts Revit IFCExportOptions to IIFCExportOptions. Every property reads from and writes
 * straight to one Revit options object, which is created or supplied in a constructor. The
 * interface-copy constructor starts from a new default Revit object and then copies six settings
 * through these setters, so the conversions in FileVersion and FilterViewId apply to the copy as
 * well.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.DB;

namespace IfcExport
{
    internal class IfcExportOptionsWrapper : IIFCExportOptions
    {
        internal IfcExportOptionsWrapper(Autodesk.Revit.DB.IFCExportOptions c)
        {
            RvtExportOptions = c;
        }

        internal IfcExportOptionsWrapper()
            : this(new Autodesk.Revit.DB.IFCExportOptions())
        {
        }

        internal IfcExportOptionsWrapper(IIFCExportOptions c)
            : this()
        {
            // A null source leaves every setting at the Revit defaults.
            if (c == null)
                return;

            ExportBaseQuantities = c.ExportBaseQuantities;
            FamilyMappingFile = c.FamilyMappingFile;
            FileVersion = c.FileVersion;
            // This goes through the setter below, so the Revit id is rebuilt from the source's
            // integer value.
            FilterViewId = c.FilterViewId;
            SpaceBoundaryLevel = c.SpaceBoundaryLevel;
            WallAndColumnSplitting = c.WallAndColumnSplitting;
        }

        internal Autodesk.Revit.DB.IFCExportOptions RvtExportOptions { get; private set; }

        public bool ExportBaseQuantities
        {
            get { return RvtExportOptions.ExportBaseQuantities; }
            set { RvtExportOptions.ExportBaseQuantities = value; }
        }

        public string FamilyMappingFile
        {
            get { return RvtExportOptions.FamilyMappingFile; }
            set { RvtExportOptions.FamilyMappingFile = value; }
        }

        public BriraLin.RvtWrapper.Core.DB.IFCVersion FileVersion
        {
            get { return (BriraLin.RvtWrapper.Core.DB.IFCVersion)RvtExportOptions.FileVersion; }
            // The enum is cast by number, so each value keeps its position only if both IFCVersion
            // enums use the same underlying values.
            set { RvtExportOptions.FileVersion = (Autodesk.Revit.DB.IFCVersion)value; }
        }

        public IElementId FilterViewId
        {
            get { return RvtExportOptions.FilterViewId.Wrap(); }
            set
            {
                // A null id maps to InvalidElementId. Otherwise a new Revit ElementId is built
                // from IntegerValue, for example 1234 becomes ElementId(1234).
                RvtExportOptions.FilterViewId = value == null
                    ? Autodesk.Revit.DB.ElementId.InvalidElementId
                    : new Autodesk.Revit.DB.ElementId(value.IntegerValue);
            }
        }

        public int SpaceBoundaryLevel
        {
            get { return RvtExportOptions.SpaceBoundaryLevel; }
            set { RvtExportOptions.SpaceBoundaryLevel = value; }
        }

        public bool WallAndColumnSplitting
        {
            get { return RvtExportOptions.WallAndColumnSplitting; }
            set { RvtExportOptions.WallAndColumnSplitting = value; }
        }
    }
}
