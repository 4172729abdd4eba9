/*
 * Wraps a Revit coordinate frame made of an origin and three basis vectors. Points cross between
 * the wrapper XYZ type and the host type: the four-vector constructor uses ToRevitXYZ, and the
 * properties use Utils.Convert in both directions. A new frame can also be created empty through
 * the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Frame and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Frame), typeof(IFrame), typeof(Frame))]
    public class Frame : APIObject, IFrame
    {
        public Frame(DB.Frame frame)
            : base(frame)
        {
        }

        public Frame()
            : this(new DB.Frame())
        {
        }

        public DB.Frame RvtFrame => (DB.Frame)RvtAPIObject;

        /// <summary>
        /// Each wrapper vector is converted to a host XYZ before the host frame is built from them.
        /// </summary>
        public Frame(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ)
            : this(new DB.Frame(origin.ToRevitXYZ(), basisX.ToRevitXYZ(), basisY.ToRevitXYZ(), basisZ.ToRevitXYZ()))
        {
        }

        public XYZ BasisX
        {
            // The host vector is converted on every read, so repeated reads each produce a fresh
            // converted value.
            get { return Utils.Convert(RvtFrame.BasisX); }
            set { RvtFrame.BasisX = Utils.Convert(value); }
        }

        public XYZ BasisY
        {
            get { return Utils.Convert(RvtFrame.BasisY); }
            set { RvtFrame.BasisY = Utils.Convert(value); }
        }

        public XYZ BasisZ
        {
            get { return Utils.Convert(RvtFrame.BasisZ); }
            set { RvtFrame.BasisZ = Utils.Convert(value); }
        }

        public XYZ Origin
        {
            get { return Utils.Convert(RvtFrame.Origin); }
            set { RvtFrame.Origin = Utils.Convert(value); }
        }
    }
}
