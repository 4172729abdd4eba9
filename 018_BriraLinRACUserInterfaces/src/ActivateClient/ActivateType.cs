/*
 * Four enums of activation data: grant kind, partner, product year and product. Explicit numbers
 * fix each member's stored value, so reordering members keeps the values. In each enum, None or
 * Trial is zero and so the default.
 */
namespace ActivateClient
{
    public enum ActivateType
    {
        Trial = 0,
        Internal = 1,
        Gift = 2,
        Partner = 3,
        Customer = 4,
        /// <summary>
        /// Free is 15, which leaves 5 through 14 unnamed.
        /// </summary>
        Free = 15
    }

    public enum Partner
    {
        None = 0,
        BriraLin = 1,
        Alvorio = 2,
        Lorvilor = 3
    }

    public enum ProductVersions
    {
        None = 0,
        Ver2015 = 1,
        Ver2016 = 2,
        Ver2017 = 3,
        Ver2018 = 4,
        Ver2019 = 5,
        Ver2020 = 6,
        VerMax = 7
    }

    public enum Products
    {
        None = 0,
        ArchitectureQuantities = 1,
        MepQuantities = 2,
        StructureQuantities = 3,
        RevitQuantities = 4,
        ArchitectureModelTools = 5,
        MepModelTools = 6,
        StructureModelTools = 7,
        RevitModelTools = 8
    }
}
