namespace BriraLin.RAC.Core.DB.Component.Provider
{
    /// <summary>
    /// Where components come from: this product's come from the model's component library.
    /// </summary>
    public static class ComponentInstanceProviderItem
    {
        public const string PROVIDER_LIBRARY = "Library";
    }
}
