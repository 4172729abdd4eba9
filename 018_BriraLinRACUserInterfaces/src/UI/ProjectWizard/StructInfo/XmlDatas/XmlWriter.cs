/*
 * Saves tong material rows to an XML file shaped as a props root holding one item element per row,
 * the layout that XmlReader.GetTclData reads back. The document is built fully in memory and then
 * saved in one step.
 */
using System.IO;
using System.Xml;
using System.Collections.ObjectModel;

using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.XmlDatas
{
    public class XmlWriter
    {
        public static void CreateXml(string fileName, ObservableCollection<TongMaterialViewModel> List, ObservableCollection<QiTiMaterialViewModel> List2, ObservableCollection<JiaoDaoFangFaViewModel> List3)
        {
            // Every failure, including a null collection or an unwritable path, is passed on to
            // the caller, so a save that did not happen is not taken for success.
            try
            {

                ObservableCollection<TongMaterialViewModel> m_TclModelCollection = List;
                ObservableCollection<QiTiMaterialViewModel> m_QtclModelCollection = List2;
                ObservableCollection<JiaoDaoFangFaViewModel> m_JdffModelCollection = List3;

                XmlDocument xmlDocument = new XmlDocument();
                XmlNode root = xmlDocument.CreateElement("props"); //创建根节点


                // Each row becomes one item element with seven string attributes, named as
                // GetTclData reads them; an empty collection saves a props root with no children.
                for (int i = 0; i < m_TclModelCollection.Count; i++)
                {
                    XmlElement xe1 = xmlDocument.CreateElement("item");
                    xe1.SetAttribute("AxisRebarCountByDir0", m_TclModelCollection[i].AxisRebarCountByDir0);
                    xe1.SetAttribute("AxisRebarCountByDir1", m_TclModelCollection[i].AxisRebarCountByDir1);
                    xe1.SetAttribute("AxisRebarDiameterByDir0", m_TclModelCollection[i].AxisRebarDiameterByDir0);
                    xe1.SetAttribute("AxisRebarDiameterByDir1", m_TclModelCollection[i].AxisRebarDiameterByDir1);
                    xe1.SetAttribute("AxisRebarLevel", m_TclModelCollection[i].AxisRebarLevel);
                    xe1.SetAttribute("AxisRebarLevelByDir0", m_TclModelCollection[i].AxisRebarLevelByDir0);
                    xe1.SetAttribute("AxisRebarLevelByDir1", m_TclModelCollection[i].AxisRebarLevelByDir1);
                    root.AppendChild(xe1);
                }
                // The root is attached only after every item is added, and Save then creates the
                // file at fileName or overwrites an existing one.
                xmlDocument.AppendChild(root);
                xmlDocument.Save(Path.Combine(fileName));

              
            }
            catch
            {
                throw;

            }
        }
    }
}
