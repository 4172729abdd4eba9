/*
 * Wraps a Revit line pattern segment; unlike the element wrappers, the Revit object is held
 * directly rather than through an element base. It can be built empty, from a type and a length,
 * or around an existing Revit segment, and it converts segment types between the two enums by
 * value.
 */
using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using bimDB = BriraLin.RvtWrapper.Core.DB;
    using DB = Autodesk.Revit.DB;
    class LinePatternSegment : bimDB.ILinePatternSegment
    {
        #region Public Programming Interface

        public bool IsValidObject
        {
            get { return this.RvtLinePatternSegment.IsValidObject; }
        }

        public double Length
        {
            get { return this.RvtLinePatternSegment.Length; }
            set { this.RvtLinePatternSegment.Length = value; }
        }

        public bimDB.LinePatternSegmentType Type
        {
            get { return (bimDB.LinePatternSegmentType)this.RvtLinePatternSegment.Type; }
            // Converts by numeric value, so both enums must keep matching values.
            set { this.RvtLinePatternSegment.Type = (DB.LinePatternSegmentType)value; }
        }

        #endregion

        #region Internal Members

        internal LinePatternSegment( DB.LinePatternSegment linePatternSegment )
        {
            this.RvtLinePatternSegment = linePatternSegment;
        }

        /// <summary>
        /// Creates a default Revit segment whose type and length can then be set through the
        /// properties.
        /// </summary>
        internal LinePatternSegment()
        {
            this.RvtLinePatternSegment = new DB.LinePatternSegment();
        }

        internal LinePatternSegment( bimDB.LinePatternSegmentType type,
            double length )
        {
            this.RvtLinePatternSegment =
                new DB.LinePatternSegment( (DB.LinePatternSegmentType)type, length );
        }

        internal DB.LinePatternSegment RvtLinePatternSegment { get; private set; }

        #endregion
    }
}
