/*
 * Turns calls made with wrapper interfaces into calls on a Revit item factory, and wraps each
 * created Revit element in a new object of the matching wrapper class. Each argument is cast
 * directly to its concrete wrapper type to reach the Revit object inside, and points are converted
 * with ToRevitXYZ, so only this library's own implementations can be passed in. Derived factories,
 * such as the family factory, share the stored Revit factory by reading it through the internal
 * property.
 */
using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.DB;

using RvtItemFactoryBase = Autodesk.Revit.Creation.ItemFactoryBase;

namespace BriraLin.RvtWrapper.Creation
{
    class ItemFactoryBase : IItemFactoryBase
    {
        /// <summary>
        /// Set once by the constructor; the private setter stops derived classes and callers from
        /// swapping the underlying factory.
        /// </summary>
        internal RvtItemFactoryBase RvtItemFactoryBase { [MethodImpl( MethodImplOptions.NoInlining )] get; [MethodImpl( MethodImplOptions.NoInlining )] private set; }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal ItemFactoryBase( RvtItemFactoryBase itemFactoryBase )
        {
            this.RvtItemFactoryBase = itemFactoryBase;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IDetailCurve NewDetailCurve( IView view, ICurve geometryCurve )
        {
            // An IView or ICurve from another implementation raises InvalidCastException at the
            // cast, and a null argument passes the cast but fails when its Revit object is read.
            return new DB.DetailCurve( this.RvtItemFactoryBase.NewDetailCurve( ( ( DB.View )view ).RvtView, ( ( DB.Curve )geometryCurve ).RvtCurve ) );
        }
        [MethodImpl( MethodImplOptions.NoInlining )]
        public IModelCurve NewModelCurve( ICurve geometryCurve, ISketchPlane sketchPlane )
        {
            return new DB.ModelCurve( RvtItemFactoryBase.NewModelCurve( ( ( DB.Curve )geometryCurve ).RvtCurve, ( ( DB.SketchPlane )sketchPlane ).RvtSketchPlane ) );
        }
        [MethodImpl( MethodImplOptions.NoInlining )]
        public ITextNote NewTextNote( IView pView, XYZ origin, XYZ baseVec, XYZ upVec, double lineWidth, TextAlignFlags textAlign, string strText )
        {
            // The enum is converted by its numeric value, so each wrapper TextAlignFlags member
            // must keep the value of the Revit member it stands for.
            return new DB.TextNote( RvtItemFactoryBase.NewTextNote( ( ( DB.View )pView ).RvtView, origin.ToRevitXYZ(), baseVec.ToRevitXYZ(), upVec.ToRevitXYZ(), lineWidth, (Autodesk.Revit.DB.TextAlignFlags)textAlign, strText ) );
        }
        [MethodImpl( MethodImplOptions.NoInlining )]
        public ITextNote NewTextNote( IView pView, XYZ origin, XYZ baseVec, XYZ upVec, double lineWidth, TextAlignFlags textAlign, TextNoteLeaderTypes leaderType, TextNoteLeaderStyles leaderStyle, XYZ leaderEnd, XYZ leaderElbow, string strText )
        {
            // Works like the simpler overload but adds one leader. Leader type and style are also
            // converted by numeric value, and leaderEnd and leaderElbow are converted like the
            // other points.
            return new DB.TextNote( RvtItemFactoryBase.NewTextNote( ( ( DB.View )pView ).RvtView, origin.ToRevitXYZ(), baseVec.ToRevitXYZ(), upVec.ToRevitXYZ(), lineWidth, (Autodesk.Revit.DB.TextAlignFlags)textAlign, (Autodesk.Revit.DB.TextNoteLeaderTypes)leaderType, (Autodesk.Revit.DB.TextNoteLeaderStyles)leaderStyle, leaderEnd.ToRevitXYZ(), leaderElbow.ToRevitXYZ(), strText ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public ITextNote NewTextNote( IView pView, XYZ origin, XYZ baseVec, XYZ upVec, double lineWidth, TextAlignFlags textAlign, string strText, ITextNoteType textNoteType )
        {
            // The note is created through the plain overload first and is given the requested type
            // afterwards, by setting the property on the finished note rather than passing the
            // type to Revit at creation.
            var note = NewTextNote( pView, origin, baseVec, upVec, lineWidth, textAlign, strText );
            note.TextNoteType = textNoteType;
            return note;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IFamilyInstance NewFamilyInstance( ILine line, IFamilySymbol symbol, IView specView )
        {
            // Places an instance along the line in the given view; as in every overload here, the
            // result is wrapped in a new FamilyInstance object on each call.
            return new DB.FamilyInstance( RvtItemFactoryBase.NewFamilyInstance( ( ( DB.Line )line ).RvtLine, ( ( DB.FamilySymbol )symbol ).RvtFamilySymbol, ( ( DB.View )specView ).RvtView ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IFamilyInstance NewFamilyInstance( XYZ origin, IFamilySymbol symbol, IView specView )
        {
            return new DB.FamilyInstance( RvtItemFactoryBase.NewFamilyInstance( origin.ToRevitXYZ(), ( ( DB.FamilySymbol )symbol ).RvtFamilySymbol, ( ( DB.View )specView ).RvtView ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IFamilyInstance NewFamilyInstance( IFace face, XYZ location, XYZ referenceDirection, IFamilySymbol symbol )
        {
            // Hosts the instance on the given face; unlike the view-based overloads, no view is
            // passed.
            return new DB.FamilyInstance( RvtItemFactoryBase.NewFamilyInstance( ( ( DB.Face )face ).RvtFace, location.ToRevitXYZ(), referenceDirection.ToRevitXYZ(), ( ( DB.FamilySymbol )symbol ).RvtFamilySymbol ) );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IFamilyInstance NewFamilyInstance( IReference reference, XYZ location, XYZ referenceDirection, IFamilySymbol symbol )
        {
            // Same as the face overload, except the host face is given as a reference.
            return new DB.FamilyInstance( RvtItemFactoryBase.NewFamilyInstance( ( ( DB.Reference )reference ).RvtReference, location.ToRevitXYZ(), referenceDirection.ToRevitXYZ(), ( ( DB.FamilySymbol )symbol ).RvtFamilySymbol ) );
        }
    }
}
