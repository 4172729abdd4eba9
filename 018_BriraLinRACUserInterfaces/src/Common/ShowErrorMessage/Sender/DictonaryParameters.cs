using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.Sender.Model.IncomingMessage
{
    /// <summary>What the locate helper library is handed (as JSON): the elements' parameters, its folder and the active 3D view.</summary>
    public class DictonaryParameters
    {
        public List<ElementParameterName> ElementParameterNames { get; set; }

        public string BimPath { get; set; }

        public string ActiveElementParameterUnqueIdent { get; set; }
    }
}
