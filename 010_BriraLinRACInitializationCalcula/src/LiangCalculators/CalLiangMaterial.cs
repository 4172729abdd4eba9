using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    /// <summary>
    /// The material of a beam, written into its material node under the code it is calculated for (YXMS,
    /// an entry of the beam's own): the adjusted material the caller hands in (InfoForCalculator[0])
    /// where it is a text, else the names of the element's materials.
    /// </summary>
    public class CalLiangMaterial : LiangCommonCalculator
    {
        public override InterResult Calculate(CalculatorOptions c)
        {
            var adjusted = c.InfoForCalculator != null && c.InfoForCalculator.Length > 0 ? c.InfoForCalculator[0] as string : null;
            var element = c.Entity as IElement;
            var material = !string.IsNullOrEmpty(adjusted) || element == null || element.Document == null
                ? adjusted ?? string.Empty
                : string.Join(",", element.GetMaterialIds(false).Select(id => element.Document.GetElement(id)).Where(m => m != null).Select(m => m.Name).Distinct());
            c.Node.YXMS.Value = material;
            return new InterResult("YXMS", material);
        }
    }
}
