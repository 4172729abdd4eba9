/*
 * Wraps a Revit text note type as an element type and exposes the Revit object under its concrete
 * text note type.
 */
using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.DB;

using RvtTextNoteType = Autodesk.Revit.DB.TextNoteType;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher( typeof( RvtTextNoteType ), typeof( ITextNoteType ), typeof( TextNoteType ) )]
    class TextNoteType : ElementType, ITextNoteType
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        public TextNoteType( RvtTextNoteType textNoteType )
            : base( textNoteType )
        { }

        /// <summary>
        /// The downcast of the base's element type holds because the only constructor accepts a
        /// Revit text note type.
        /// </summary>
        internal RvtTextNoteType RvtTextNoteType
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return ( RvtTextNoteType )this.RvtElementType; }
        }
    }
}
