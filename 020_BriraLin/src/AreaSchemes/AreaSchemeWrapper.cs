/*
 * Wraps a native AreaScheme. The mapping attribute pairs the native type with its interface and
 * this wrapper, which adds only a typed view of the stored native object.
 */
using Autodesk.Revit.DB;

namespace AreaSchemes
{
    [Mappings.WrapperMappingAttribute(typeof(Autodesk.Revit.DB.AreaScheme), typeof(BriraLin.RvtWrapper.Core.DB.IAreaScheme), typeof(AreaSchemeWrapper))]
    internal class AreaSchemeWrapper : BriraLin.RvtWrapper.DB.Element, BriraLin.RvtWrapper.Core.DB.IAreaScheme
    {
        #region Internal Functions
        /// <summary>
        /// 获取revit对应的AreaScheme
        /// </summary>
        internal Autodesk.Revit.DB.AreaScheme RvtAreaScheme
        {
            get
            {
                // Yields null when the stored native object is not an AreaScheme.
                return this.RvtAPIObject as Autodesk.Revit.DB.AreaScheme;
            }
        }
        #endregion 
    }
}
