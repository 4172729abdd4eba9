using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.ConfigManager
{
    /// <summary>
    /// The parameter sets kept in a model's document. This product keeps a project's settings in its
    /// project file, not in the document: a document holds none (null), and the default set of a new
    /// model is its managers' own defaults, so nothing is written into the document.
    /// </summary>
    public static class ParameterSetDocUtil
    {
        public static IList<IParameter> GetAllParameterSet(IDocument doc)
        {
            return null;
        }

        public static void WritDefaultPropertySet(IRevitModel model)
        {
        }
    }
}
