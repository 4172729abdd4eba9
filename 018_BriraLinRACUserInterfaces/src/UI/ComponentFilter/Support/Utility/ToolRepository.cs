using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The component classes the filter can't search (assemblies of other components): this
    /// product's classes hold none.
    /// </summary>
    public static class ToolRepository
    {
        private static readonly IList<ComponentClass> assemblyTypes = new List<ComponentClass>();

        public static IList<ComponentClass> AssemblyTypes
        {
            get { return assemblyTypes; }
        }
    }
}
