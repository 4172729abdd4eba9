namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// How the components a calculation is made over were picked (计量类别): none picked, picked by
    /// component, or whole storeys picked.
    /// </summary>
    public enum CalcType
    {
        NoSelect,
        ComponentSelect,
        LayerSelect
    }

    /// <summary>
    /// The component pick the component select dialog makes: the kind chosen, and the kind in force.
    /// </summary>
    public class SelectInstanceParams
    {
        public CalcType ChoosedCalcType { get; set; }

        public CalcType CalcType { get; set; }
    }
}
