namespace BriraLin.RAC.UserInterfaces.Properties
{
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraLin.RAC.UserInterfaces.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        internal static global::System.Globalization.CultureInfo GetCulture()
        {
            return resourceCulture;
        }

        internal static void SetCulture(global::System.Globalization.CultureInfo value)
        {
            resourceCulture = value;
        }

        /// <summary>
        ///   The culture of the lookups below; null means the current UI culture.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string I_Information
        {
            get { return ResourceManager.GetString("I_Information", resourceCulture); }
        }

        internal static string FCCompleteForThisTime
        {
            get { return ResourceManager.GetString("FCCompleteForThisTime", resourceCulture); }
        }

        internal static string Error
        {
            get { return ResourceManager.GetString("Error", resourceCulture); }
        }

        internal static string ErrorMessage
        {
            get { return ResourceManager.GetString("ErrorMessage", resourceCulture); }
        }

        internal static string NotNotificationsTitle
        {
            get { return ResourceManager.GetString("NotNotificationsTitle", resourceCulture); }
        }

        internal static string Element
        {
            get { return ResourceManager.GetString("Element", resourceCulture); }
        }

        internal static string Layer
        {
            get { return ResourceManager.GetString("Layer", resourceCulture); }
        }

        internal static string LayerDoesNotAllowed
        {
            get { return ResourceManager.GetString("LayerDoesNotAllowed", resourceCulture); }
        }

        internal static string StringWord1
        {
            get { return ResourceManager.GetString("StringWord1", resourceCulture); }
        }

        internal static string StringWord2
        {
            get { return ResourceManager.GetString("StringWord2", resourceCulture); }
        }

        internal static string StringWord3
        {
            get { return ResourceManager.GetString("StringWord3", resourceCulture); }
        }

        internal static string StringWord4
        {
            get { return ResourceManager.GetString("StringWord4", resourceCulture); }
        }

        internal static string StringWord5
        {
            get { return ResourceManager.GetString("StringWord5", resourceCulture); }
        }

        internal static string StringWord6
        {
            get { return ResourceManager.GetString("StringWord6", resourceCulture); }
        }

        internal static string QdMethodDataService_DuplicateMethodTemplateM
        {
            get { return ResourceManager.GetString("QdMethodDataService_DuplicateMethodTemplateM", resourceCulture); }
        }
    }
}
