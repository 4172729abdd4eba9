/*
 * Exposes a Revit material's category and class strings through IMaterial. The mapping attribute
 * ties Revit's Material type to this wrapper.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace App.Materials
{
  [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Material), typeof(IMaterial), typeof(MaterialWrapper))]
  internal class MaterialWrapper : BriraLin.RvtWrapper.DB.Element, IMaterial
  {
    /// <summary>
    /// Uses "as", so if Value is not a Material this yields null and every property below throws
    /// NullReferenceException.
    /// </summary>
    private Autodesk.Revit.DB.Material RvtMaterial
    {
      get { return Value as Autodesk.Revit.DB.Material; }
    }
    /// <summary>
    /// The category of the material.
    /// </summary>
    public string MaterialCagtegory
    {
      get { return RvtMaterial.MaterialCategory; }
      set { RvtMaterial.MaterialCategory = value; }
    }

    /// <summary>
    /// The class of the material.
    /// </summary>
    public string MaterialClass
    {
      get { return RvtMaterial.MaterialClass; }
      set { RvtMaterial.MaterialClass = value; }
    }
  }
}
