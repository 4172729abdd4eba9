using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Form and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Form), typeof(IForm), typeof(Form))]
    public class Form : CombinableElement, IForm
    {
        public Form(DB.Form form)
            : base(form)
        {
        }

        protected Form()
            : base((DB.CombinableElement)null)
        {
        }

        public DB.Form RvtForm => (DB.Form)RvtElement;
    }
}
