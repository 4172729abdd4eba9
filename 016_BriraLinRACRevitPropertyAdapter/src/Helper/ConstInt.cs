namespace BriraLin.RAC.RevitPropertyAdapter.Helper
{
    /// <summary>
    /// The internal names the exchange record gives when the element has none: each is its own
    /// code.
    /// </summary>
    public static class ConstInt
    {
        public const string UE5 = "UE5";
        public const string A2 = "A2";
    }
}
