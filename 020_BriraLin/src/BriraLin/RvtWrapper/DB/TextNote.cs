/*
 * Wraps a Revit text note as a TextElement that implements ITextNote, and converts points, enums
 * and note types in both directions as it forwards calls.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    #region Class TextNote implementation

    [TypeMatcher(typeof(Autodesk.Revit.DB.TextNote), typeof(Core.DB.ITextNote), typeof(TextNote))]
    internal class TextNote: TextElement, 
        ITextNote
    {
        #region Constructing
        public TextNote(Autodesk.Revit.DB.TextNote textNote):base(textNote)
        {
        } 
        #endregion
       
        #region ITextNote interface implementation

        public ILeader AddLeader(TextNoteLeaderTypes value)
        {
            // The leader type is converted by numeric value, and the Revit leader that is added is
            // returned wrapped in a new Leader.
            return new Leader(RvtTextNote.AddLeader((Autodesk.Revit.DB.TextNoteLeaderTypes)value));
        }

        public void RemoveLeaders()
        {
            RvtTextNote.RemoveLeaders();
        }

        public XYZ Coord
        {
            get { return XYZExtern.ToXYZ(RvtTextNote.Coord); }
            set { RvtTextNote.Coord = XYZExtern.ToRevitXYZ(value); }
        }

        public System.Collections.Generic.IList<ILeader> Leaders
        {
            // Copies the leaders into a new list on each read, so adding to or removing from that
            // list does not change the note's leaders.
            get { return System.Linq.Enumerable.ToList(new LeaderArray(RvtTextNote.Leaders)); }
        }

        public ITextNoteType TextNoteType
        {
            get { return new TextNoteType(RvtTextNote.TextNoteType); }
            // The value must be this library's TextNoteType, because it is cast to reach the Revit
            // type.
            set { RvtTextNote.TextNoteType = ((TextNoteType)value).RvtTextNoteType;}
        }

        public double Width
        {
            get { return RvtTextNote.Width; }
            set { RvtTextNote.Width = value; }
        }

        #endregion

        #region Private properties

        internal Autodesk.Revit.DB.TextNote RvtTextNote { get { return (Autodesk.Revit.DB.TextNote) RvtTextElement; } }

        #endregion
    }
    #endregion
}
