using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// The properties the ZCKAZV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZckazvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZCKZJV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZckzjvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZCKZMFBH brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZckzmfbhImplant
    {
        internal static readonly StandardProperty BhcdProperty = new StandardProperty("Bhcd");
    }

    /// <summary>
    /// The properties the ZVKCDJVP brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkcdjvpImplant
    {
        internal static readonly StandardProperty BhcdProperty = new StandardProperty("Bhcd");
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKDJV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkdjvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKGLV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkglvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKGZV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkgzvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKKJVA brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkkjvaImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKQLV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkqlvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKQV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkqvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKTJV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvktjvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKZTV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkztvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }

    /// <summary>
    /// The properties the ZVKZV brick-mould deduction sets on its component.
    /// </summary>
    internal static class ZvkzvImplant
    {
        internal static readonly StandardProperty SjrhProperty = new StandardProperty("Sjrh");
        internal static readonly StandardProperty SjxgProperty = new StandardProperty("Sjxg");
    }
}
