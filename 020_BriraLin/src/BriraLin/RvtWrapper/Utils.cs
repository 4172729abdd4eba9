using System;
using BriraLin.RvtWrapper.DB;

namespace BriraLin.RvtWrapper
{
    /// <summary>
    /// WP runs a call into the host; Wrap and Convert turn host values into wrappers and back
    /// through BimTypesAndRevitTypesMatcher.
    /// </summary>
    internal static class Utils
    {
        internal static T WP<T>(Func<T> call)
        {
            return call();
        }

        internal static void WP(Action call)
        {
            call();
        }

        /// <summary>
        /// A wrapper class makes its own wrapper of the host object; an interface or abstract type
        /// takes the one registered for the host object's type.
        /// </summary>
        internal static T Wrap<T>(object rvtObject)
        {
            if (rvtObject == null)
            {
                return default(T);
            }
            if (typeof(T).IsInterface || typeof(T).IsAbstract || !typeof(T).Assembly.Equals(typeof(Utils).Assembly))
            {
                return (T)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);
            }
            return (T)ActivatorUtils.GetInstance(typeof(T), rvtObject);
        }

        internal static Core.DB.XYZ Convert(Autodesk.Revit.DB.XYZ p)
        {
            return p == null ? null : p.ToXYZ();
        }

        internal static Autodesk.Revit.DB.XYZ Convert(Core.DB.XYZ p)
        {
            return p == null ? null : p.ToRevitXYZ();
        }

        internal static Core.DB.IUV Convert(Autodesk.Revit.DB.UV p)
        {
            return Wrap<Core.DB.IUV>(p);
        }

        internal static Core.DB.ElementReferenceType Convert(Autodesk.Revit.DB.ElementReferenceType p)
        {
            return (Core.DB.ElementReferenceType)p;
        }
    }
}
