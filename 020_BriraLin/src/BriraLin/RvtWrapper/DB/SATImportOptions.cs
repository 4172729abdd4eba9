/*
 * Wraps a Revit SAT import options object behind ISATImportOptions, creating the native object on
 * construction and releasing it on Dispose, while InnerObject hands it to other code in this
 * assembly.
 */
using System;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RvtWrapper.DB
{
    public class SATImportOptions : ISATImportOptions, IDisposable
    {
        private Autodesk.Revit.DB.SATImportOptions _options;

        internal Autodesk.Revit.DB.SATImportOptions InnerObject
        {
            get
            {
                return this._options;
            }
            private set
            {
                this._options = value;
            }
        }

        public SATImportOptions()
        {
            this._options = new Autodesk.Revit.DB.SATImportOptions();
        }

        /// <summary>
        /// The field is not cleared here, so InnerObject still returns the released native object
        /// after this call.
        /// </summary>
        public void Dispose()
        {
            this._options.Dispose();
        }
    }
}
