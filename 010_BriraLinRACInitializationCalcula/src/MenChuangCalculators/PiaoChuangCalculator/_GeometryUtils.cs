using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    /// <summary>
    /// Where the solid a bay window calculator builds is placed on the component.
    /// </summary>
    public static class _GeometryUtils
    {
        public static void AlignCenter(ModelInstance c)
        {
            c.GeometryAlignment = GeometryAlignment.Center;
        }

        public static void AliginRight(ModelInstance c)
        {
            c.GeometryAlignment = GeometryAlignment.Right;
        }
    }
}
