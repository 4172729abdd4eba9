/*
 * Wraps Revit link options, either around an existing Revit object or by creating one, and
 * forwards Dispose to it with the same reflection check that RevitLinkLoadResult uses.
 */
using System;
using Autodesk.Revit.DB;
using RvtOut = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    public class RevitLinkOptions : Core.DB.IRevitLinkOptions, System.IDisposable
    {
        RvtOut.RevitLinkOptions RevitLinkOptions_;

        public RvtOut.RevitLinkOptions RvtLinkOptions
        {
            get { return RevitLinkOptions_; }
            private set { RevitLinkOptions_ = value; }
        }

        public RevitLinkOptions(RvtOut.RevitLinkOptions revitLinkOptions)
        {
            RevitLinkOptions_ = revitLinkOptions;
        }

        public RevitLinkOptions(bool relative)
        {
            // relative is passed unchanged to the Revit constructor.
            RevitLinkOptions_ = new RvtOut.RevitLinkOptions(relative);
        }

        public void Dispose()
        {
            // test to see if RevitLinkOptions_ has Dispose method. If not, just return
            System.Reflection.MethodInfo method = RevitLinkOptions_.GetType().GetMethod("Dispose", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic |System.Reflection.BindingFlags.Instance );
            // Only a Dispose method found on the runtime type, public or not, leads to the call
            // below.
            if (null == method)
            {
                return;
            }
            RevitLinkOptions_.Dispose();
        }
    }
}
