/*
 * Resolves the Revit wrapper services from MefContainer.Container on every property read, with no
 * caching, so each call reflects what the container currently exports. CreationApplication builds
 * the curves, loops and boundary options used by the curve and face helpers.
 * GeometryCreationUtilities extrudes planar faces into solids.
 */
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// The Revit wrapper services the geometry helpers work through, taken from the MEF container.
    /// </summary>
    internal static class GeometryServices
    {
        internal static ICreationApplication CreationApplication
        {
            get { return MefContainer.Container.GetExportedValue<ICreationApplication>(); }
        }

        internal static IGeometryCreationUtilities GeometryCreationUtilities
        {
            get { return MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>(); }
        }

        internal static IBooleanOperationsUtils BooleanOperationsUtils
        {
            get { return MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>(); }
        }

        internal static ISolidUtils SolidUtils
        {
            get { return MefContainer.Container.GetExportedValue<ISolidUtils>(); }
        }
    }
}
