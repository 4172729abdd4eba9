/*
 * Wraps a Revit material and forwards reads and writes of MaterialCagtegory and MaterialClass to
 * the category and class strings of the Revit material.
 */
using System;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.Material), typeof(IMaterial), typeof(Material))]
    internal class Material : Element, IMaterial
    {

        #region Construction
        public Material(Autodesk.Revit.DB.Material material)
            : base(material)
        { }
        #endregion

        #region Properties Impl
        /// <summary>
        /// Private cast of the element stored by the Element base; the properties below read and
        /// write through it.
        /// </summary>
        private Autodesk.Revit.DB.Material RvtMaterial
        {
            get
            {
                return RvtElement as Autodesk.Revit.DB.Material;
            }
        }

        #endregion

        /// <summary>
        /// The setter writes straight to the Revit material. Revit accepts model changes only
        /// inside an open transaction.
        /// </summary>
        public String MaterialCagtegory
        {
            get
            {
                return RvtMaterial.MaterialCategory;
            }
            set
            {
                RvtMaterial.MaterialCategory = value;
            }
        }

        public String MaterialClass
        {
            get
            {
                return RvtMaterial.MaterialClass;
            }
            set
            {
                RvtMaterial.MaterialClass = value;
            }
        }
    }
}
