/*
 * Wraps a Revit line pattern and maps its segments to and from wrapper segment objects. The
 * pattern can be taken from Revit, created empty, or created with a name. Name and validity are
 * read from the Revit pattern on every access.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.DB;

using RvtLinePattern = Autodesk.Revit.DB.LinePattern;

namespace BriraLin.RvtWrapper.DB
{
    class LinePattern : ILinePattern
    {
        internal RvtLinePattern RvtLinePattern { [MethodImpl( MethodImplOptions.NoInlining )]get; [MethodImpl( MethodImplOptions.NoInlining )]private set; }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal LinePattern( RvtLinePattern linePattern )
        {
            RvtLinePattern = linePattern;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal LinePattern()
        {
            RvtLinePattern = new RvtLinePattern();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal LinePattern( string name )
        {
            RvtLinePattern = new RvtLinePattern( name );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IList<ILinePatternSegment> GetSegments()
        {
            IList<Autodesk.Revit.DB.LinePatternSegment> linePatternSegments = this.RvtLinePattern.GetSegments();
            // Builds a new list of new wrappers on each call, so adding or removing items in that
            // list does not change the pattern until the list is passed to SetSegments.
            return linePatternSegments.Select( i => new LinePatternSegment( i ) ).Cast<ILinePatternSegment>().ToList();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void SetSegments( IList<ILinePatternSegment> lineSegs )
        {
            // Each item is cast to this library's LinePatternSegment while the list is built, so a
            // segment from another implementation throws before Revit's SetSegments is reached,
            // leaving the pattern unchanged; segment order is kept.
            this.RvtLinePattern.SetSegments( lineSegs.Select( i => ( ( LinePatternSegment )i ).RvtLinePatternSegment ).ToList() );
        }

        public bool IsValidObject
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return this.RvtLinePattern.IsValidObject; }
        }

        public string Name
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return this.RvtLinePattern.Name; }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set { this.RvtLinePattern.Name = value; }
        }
    }
}
