namespace BriraLin.RvtWrapper
{
    /// <summary>
    /// Host object and wrapper under their other names; BimTypesAndRevitTypesMatcher does the work.
    /// </summary>
    internal static class Convert
    {
        internal static object getRevitObject(object bimObject)
        {
            return BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);
        }

        internal static object getWrapperObject(object rvtObject)
        {
            return BimTypesAndRevitTypesMatcher.NewObject(rvtObject);
        }
    }
}
