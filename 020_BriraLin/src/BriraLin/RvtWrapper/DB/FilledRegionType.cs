/*
 * Wraps a host filled region type. Color and fill pattern id are wrapped on read and unwrapped on
 * write, while line weight passes straight through as an int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FilledRegionType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FilledRegionType), typeof(IFilledRegionType), typeof(FilledRegionType))]
    public class FilledRegionType : ElementType, IFilledRegionType
    {
        public FilledRegionType(DB.FilledRegionType filledRegionType)
            : base(filledRegionType)
        {
        }

        protected FilledRegionType()
            : base((DB.ElementType)null)
        {
        }

        public DB.FilledRegionType RvtFilledRegionType => (DB.FilledRegionType)RvtElement;

        public IColor Color
        {
            get { return Utils.Wrap<IColor>(RvtFilledRegionType.Color); }
            // The color is unwrapped with an as cast, so a value that is not a host DB.Color is
            // assigned as null.
            set { RvtFilledRegionType.Color = Convert.getRevitObject(value) as DB.Color; }
        }

        public IElementId FillPatternId
        {
            get { return Utils.Wrap<IElementId>(RvtFilledRegionType.FillPatternId); }
            // The id is unwrapped the same way, so a non-ElementId value becomes null.
            set { RvtFilledRegionType.FillPatternId = Convert.getRevitObject(value) as DB.ElementId; }
        }

        public int LineWeight
        {
            get { return RvtFilledRegionType.LineWeight; }
            // The weight is forwarded unchanged, with no range check made here.
            set { RvtFilledRegionType.LineWeight = value; }
        }
    }
}
