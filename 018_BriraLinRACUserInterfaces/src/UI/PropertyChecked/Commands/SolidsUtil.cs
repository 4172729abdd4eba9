/*
 * Collects an element's solids by walking its Revit geometry with default options and descending
 * into nested instances.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Commands
{
    /// <summary>
    /// The solids of an element's geometry.
    /// </summary>
    public class SolidsUtil
    {
        /// <summary>
        /// The element's solids (those with volume); none for an element without geometry.
        /// </summary>
        public IList<Solid> GetSolid(IElement element)
        {
            var host = element as BriraLin.RvtWrapper.DB.Element;
            // Only the wrapper Element exposes the Revit element; any other IElement is treated as
            // having no geometry.
            var geometry = host == null ? null : host.RvtElement.get_Geometry(new Options());
            if (geometry == null)
            {
                return new List<Solid>();
            }
            // Solids with zero volume are dropped.
            return Solids(geometry).Where(s => s.Volume > 0).ToList();
        }

        private static IEnumerable<Solid> Solids(GeometryElement geometry)
        {
            foreach (GeometryObject item in geometry)
            {
                var solid = item as Solid;
                if (solid != null)
                {
                    yield return solid;
                }
                var instance = item as GeometryInstance;
                if (instance != null)
                {
                    // Instance geometry is searched recursively, so solids nested at any depth are
                    // returned. GetInstanceGeometry gives them in model coordinates.
                    foreach (var inner in Solids(instance.GetInstanceGeometry()))
                    {
                        yield return inner;
                    }
                }
            }
        }
    }
}
