namespace BriraLin.RAC.UserInterfaces.Properties
{
    /// <summary>
    ///   Strongly typed access to CommonResources.resx: texts shared by the project wizard's
    ///   dialogs.
    /// </summary>
    internal class CommonResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("BriraLin.RAC.UserInterfaces.Properties.CommonResources", typeof(CommonResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string DialogTitle
        {
            get { return ResourceManager.GetString("DialogTitle", Resources.Culture); }
        }

        internal static string CDedRuleMsgInit
        {
            get { return ResourceManager.GetString("CDedRuleMsgInit", Resources.Culture); }
        }
    }
}
