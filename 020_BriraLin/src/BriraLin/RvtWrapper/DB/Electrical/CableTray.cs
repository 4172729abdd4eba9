/*
 * Exposes a Revit cable tray through the ICableTray wrapper interface. Every property and instance
 * method reads or writes the Revit element on each call instead of keeping copies. Wrapper values
 * such as XYZ and element ids go to Revit types through ToRvtType, and Revit results come back
 * through ToExtRvt or an enum cast.
 */
using Autodesk.Revit.DB.Electrical;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RvtWrapper.DB.Electrical
{
    /// <summary>
    /// Implements Class Cabletray as an EXTERNAL to Revit interface.
    /// This interface class wraps CableTray class, which resides internal to Revit.
    /// </summary>
    [Mappings.WrapperMapping(
        typeof(Autodesk.Revit.DB.Electrical.CableTray),
        typeof(BriraLin.RvtWrapper.Core.DB.Electrical.ICableTray),
        typeof(BriraLin.RvtWrapper.DB.Electrical.CableTray))]
    public class CableTray : CableTrayConduitBase, BriraLin.RvtWrapper.Core.DB.Electrical.ICableTray
    {
        #region Public Properties
        /// <inheritdoc />
        public BriraLin.RvtWrapper.Core.DB.XYZ CurveNormal
        {
            get
            {
                // The normal is converted on every read, so the value always reflects the Revit
                // element's current state.
                return RvtCableTray.CurveNormal.ToExtRvt();
            }
            set
            {
                // The setter writes straight into the Revit element, so the change lands in the
                // model rather than in this wrapper.
                RvtCableTray.CurveNormal = value.ToRvtType();
            }
        }

        /// <inheritdoc />
        public double RungSpace
        {
            get
            {
                return RvtCableTray.RungSpace;
            }
            set
            {
                RvtCableTray.RungSpace = value;
            }
        }

        /// <summary>
        /// Get internal RvtCableTray as wrapped by this class.
        /// </summary>
        public Autodesk.Revit.DB.Electrical.CableTray RvtCableTray
        {
            get
            {
                // The explicit cast throws InvalidCastException if the wrapped element is not a
                // Revit CableTray, and every member of this class goes through this property.
                return (Autodesk.Revit.DB.Electrical.CableTray)GetInternalRevitElement();
            }
        }
        #endregion

        #region Public Methods
        /// <inheritdoc />
        public static BriraLin.RvtWrapper.Core.DB.Electrical.ICableTray Create(BriraLin.RvtWrapper.Core.DB.IDocument pDocument, BriraLin.RvtWrapper.Core.DB.IElementId typeId, BriraLin.RvtWrapper.Core.DB.XYZ p1, BriraLin.RvtWrapper.Core.DB.XYZ p2, BriraLin.RvtWrapper.Core.DB.IElementId levelId)
        {
            // Each wrapper argument is converted to its Revit form, and Revit creates the tray in
            // the document. The new element is then converted back by RvtWrapperHelpers.ToExtRvt
            // and cast to ICableTray.
            return (BriraLin.RvtWrapper.Core.DB.Electrical.ICableTray)RvtWrapperHelpers.ToExtRvt(Autodesk.Revit.DB.Electrical.CableTray.Create(pDocument.ToRvtType(), typeId.ToRvtType(), p1.ToRvtType(), p2.ToRvtType(), levelId.ToRvtType()));
        }

        /// <inheritdoc />
        public static bool IsValidCableTrayType(BriraLin.RvtWrapper.Core.DB.IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId typeId)
        {
            return Autodesk.Revit.DB.Electrical.CableTray.IsValidCableTrayType(document.ToRvtType(), typeId.ToRvtType());
        }

        /// <inheritdoc />
        public BriraLin.RvtWrapper.Core.DB.Electrical.CableTrayShape GetShapeType()
        {
            // The Revit shape enum is cast by numeric value, so CableTrayShape must keep the same
            // underlying numbers as Revit's enum.
            return (BriraLin.RvtWrapper.Core.DB.Electrical.CableTrayShape)RvtCableTray.GetShapeType();
        }

        /// <inheritdoc />
        public bool IsValidRungSpace(double rungSpace)
        {
            // Lets callers check a spacing before assigning RungSpace, whose setter passes the
            // value to Revit without any check of its own.
            return RvtCableTray.IsValidRungSpace(rungSpace);
        }
        #endregion
    }
}
