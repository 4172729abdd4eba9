namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>Checks on component type names.</summary>
    public static class Util
    {
        /// <summary>Whether the type name names an extruded (swept along a line) component.</summary>
        public static bool IsExtrusedComponent(string typeName)
        {
            return typeName != null && (typeName.Contains("拉伸") || typeName.IndexOf("Extru", System.StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
