/*
 * The attribute pairs the Revit InstanceBinding type with IInstanceBinding and this wrapper class,
 * and the property casts ctx back to the Revit type.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.InstanceBinding), typeof(IInstanceBinding), typeof(InstanceBinding))]
    public class InstanceBinding : APIObject, IInstanceBinding
    {
        public new Autodesk.Revit.DB.InstanceBinding RvtInstanceBinding
        {
            get { return ctx as Autodesk.Revit.DB.InstanceBinding; }
        }
    }
}
