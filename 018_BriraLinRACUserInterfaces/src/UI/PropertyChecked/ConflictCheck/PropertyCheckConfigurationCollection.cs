using System.Collections.Generic;

namespace BriraLin.Services.ConflictCheck
{
    /// <summary>
    /// The property check configurations saved together.
    /// </summary>
    public class PropertyCheckConfigurationCollection : List<PropertyCheckConfiguration>
    {
    }
}
