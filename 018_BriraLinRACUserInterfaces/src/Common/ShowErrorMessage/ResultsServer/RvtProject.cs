using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.Log;

namespace BriraLin.RAC.Services
{
    /// <summary>
    /// The project agent of a model-check results server. No such server is available to this
    /// product: no stored results are found for a model, and results handed in are not kept (logged).
    /// </summary>
    public class RvtProject
    {
        public List<ModelCheckResults> GetModelCheckResultsByRevitModel(Document document)
        {
            return new List<ModelCheckResults>();
        }

        public void SaveModelCheckResults(List<ModelCheckResults> results)
        {
            LogUtil.Info("model-check results server not available: " + results.Count + " results not saved");
        }
    }
}
