namespace BriraLin.RAC.Core.Common.Component.Config
{
    /// <summary>
    /// Another product's mounted specialties (挂载专业), read from its json file, that give an element its
    /// component type; this product's component types come from its component classes, so none is used.
    /// </summary>
    public static class TagService
    {
        public static bool IsUseTag
        {
            get { return false; }
        }
    }
}
