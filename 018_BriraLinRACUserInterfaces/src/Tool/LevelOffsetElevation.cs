/*
 * Pairs a level with an offset and reports their sum as an elevation; ReferenceLevel is stored
 * alongside but plays no part in the computed value.
 */
using System.Xml.Serialization;
using System.Windows;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Tool
{
    class LevelOffsetElevation
    {
        public Autodesk.Revit.DB.Level Level
        {
            get;
            set;
        }

        public double Offset
        {
            // Callers can set the offset but not read it back; it is read only through Value.
            private get;
            set;
        }

        public Autodesk.Revit.DB.Level ReferenceLevel
        {
            get;
            set;
        }

        public double Value
        {
            get
            {
                if (this.Level != null)
                {
                    return this.Level.Elevation + this.Offset;
                }
                // With no Level the result is 0.0 whatever the offset, e.g. Offset 3 gives 0, not
                // 3.
                return 0.0;
            }
        }
    }
}
