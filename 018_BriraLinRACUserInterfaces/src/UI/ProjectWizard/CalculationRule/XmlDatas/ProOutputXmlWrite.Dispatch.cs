using System.Collections.Generic;
using System.Xml.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    /// <summary>
    /// The output screen's saved outputs as the project's output XML.
    /// </summary>
    public partial class ProOutputXmlWrite
    {
        /// <summary>
        /// Writes the outputs (type, code, name, whether output, calculation rule) as the model
        /// manager's project output XML.
        /// </summary>
        public void DispatchDataSave2XmlFile(IList<DispatchData> datas)
        {
            XElement root = new XElement("DocumentElement");
            foreach (var data in datas)
            {
                root.Add(new XElement("Dispatch",
                    new XAttribute("ComponentType", data.ComponentType),
                    new XAttribute("Code", data.Code ?? string.Empty),
                    new XAttribute("Name", data.MeasureUnit == null ? string.Empty : data.MeasureUnit.Name ?? string.Empty),
                    new XAttribute("Used", data.Used),
                    new XAttribute("CalcRule", data.ProjOutputCalcRule ?? string.Empty)));
            }
            RMDataManage.CompGroupOutput = root;
        }
    }
}
