namespace BriraLin.RAC.RevitPropertyAdapter.Helper
{
    /// <summary>
    /// What a value converted from Revit's internal units measures: a length, an area or a volume.
    /// </summary>
    public enum ConvertLengthType
    {
        Length,
        Area,
        Volumn
    }
}
