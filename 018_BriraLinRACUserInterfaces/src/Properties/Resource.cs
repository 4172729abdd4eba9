using System.Collections.Generic;
using BriraLin.RAC.Core.Common.Structures;

namespace BriraLin.RAC.UserInterfaces.Properties
{
    /// <summary>
    /// The quantity classes the conversion rules map their quantities to, by id.
    /// </summary>
    internal static class Resource
    {
        private static readonly List<StringWithId> hiAAClass = new List<StringWithId>();

        public static List<StringWithId> HiAAClass
        {
            get { return hiAAClass; }
        }
    }
}
