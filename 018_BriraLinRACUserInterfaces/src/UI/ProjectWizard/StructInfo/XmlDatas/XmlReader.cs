/*
 * Loads wizard structure settings from XML files into view-model collections and a per-component
 * dictionary. When its file is missing, each reader skips parsing and returns an empty collection,
 * a single default row or a built-in default table, depending on the method. The list readers
 * expect a root element named props whose children are all elements carrying string attributes.
 * The component reader expects nested props/item levels with numeric fields. The static methods
 * share no state, and each call loads its file afresh.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.XmlDatas
{
    public class XmlReader
    {
        /// <summary>
        /// Returns one TongMaterialViewModel per child of the props root, copying seven attributes
        /// as strings; a missing file yields an empty collection, and an absent attribute does not
        /// throw.
        /// </summary>
        public static ObservableCollection<TongMaterialViewModel> GetTclData(string fileName)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, Load fetches no external DTD or entity that the file refers to.
            xmldoc.XmlResolver = null;
            ObservableCollection<TongMaterialViewModel> data = new ObservableCollection<TongMaterialViewModel>();
            if (File.Exists(fileName))
            {
                xmldoc.Load(Path.Combine(fileName));
                // A document without a props root makes SelectSingleNode return null, and this
                // line then throws; every child must be an element, since the cast below fails on
                // comments or text nodes.
                XmlNodeList nodeList = xmldoc.SelectSingleNode("props").ChildNodes;
                foreach (XmlNode xn in nodeList)
                {
                    XmlElement element = (XmlElement)xn;
                    TongMaterialViewModel model = new TongMaterialViewModel
                    {
                        AxisRebarCountByDir0 = element.GetAttribute("AxisRebarCountByDir0"),
                        AxisRebarCountByDir1 = element.GetAttribute("AxisRebarCountByDir1"),
                        AxisRebarDiameterByDir0 = element.GetAttribute("AxisRebarDiameterByDir0"),
                        AxisRebarDiameterByDir1 = element.GetAttribute("AxisRebarDiameterByDir1"),
                        AxisRebarLevel = element.GetAttribute("AxisRebarLevel"),
                        AxisRebarLevelByDir0 = element.GetAttribute("AxisRebarLevelByDir0"),
                        AxisRebarLevelByDir1 = element.GetAttribute("AxisRebarLevelByDir1")
                    };
                    data.Add(model);
                }
            }
            return data;
        }
        /// <summary>
        /// Reads the same props layout as GetTclData but keeps only the four count and diameter
        /// attributes; a missing file again gives an empty collection.
        /// </summary>
        public static ObservableCollection<QiTiMaterialViewModel> GetQtclData(string fileName)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            ObservableCollection<QiTiMaterialViewModel> data = new ObservableCollection<QiTiMaterialViewModel>();
            if (File.Exists(fileName))
            {
                xmldoc.Load(Path.Combine(fileName));
                XmlNodeList nodeList = xmldoc.SelectSingleNode("props").ChildNodes;
                foreach (XmlNode xn in nodeList)
                {
                    XmlElement element = (XmlElement)xn;
                    QiTiMaterialViewModel model = new QiTiMaterialViewModel
                    {
                        AxisRebarCountByDir0 = element.GetAttribute("AxisRebarCountByDir0"),
                        AxisRebarCountByDir1 = element.GetAttribute("AxisRebarCountByDir1"),
                        AxisRebarDiameterByDir0 = element.GetAttribute("AxisRebarDiameterByDir0"),
                        AxisRebarDiameterByDir1 = element.GetAttribute("AxisRebarDiameterByDir1")
                    };
                    data.Add(model);
                }
            }
            return data;
        }
        /// <summary>
        /// Reads the Seismic and Name attributes from each child of props.
        /// </summary>
        public static ObservableCollection<JiaoDaoFangFaViewModel> GetJdffData(string fileName)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            ObservableCollection<JiaoDaoFangFaViewModel> data = new ObservableCollection<JiaoDaoFangFaViewModel>();
            if (File.Exists(fileName))
            {
                xmldoc.Load(Path.Combine(fileName));
                XmlNodeList nodeList = xmldoc.SelectSingleNode("props").ChildNodes;
                foreach (XmlNode xn in nodeList)
                {
                    XmlElement element = (XmlElement)xn;
                    JiaoDaoFangFaViewModel model = new JiaoDaoFangFaViewModel
                    {
                        Seismic = element.GetAttribute("Seismic"),
                        Name = element.GetAttribute("Name")
                    };
                    data.Add(model);
                }
            }
            // Guarantees at least one row: with no file, or with a props root that has no
            // children, the result is a single default-constructed view model.
            if (data.Count == 0)
                data.Add(new JiaoDaoFangFaViewModel());
            return data;
        }
        /// <summary>
        /// Builds a map from component type to its list of settings, reading str as a file path;
        /// when the file is absent it returns a built-in table instead.
        /// </summary>
        public static IDictionary<ComponentType, IList<ProjectJglxSetting>> GetJglxData(string str)
        {
            var dic = new Dictionary<ComponentType, IList<ProjectJglxSetting>>();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            if (File.Exists(str))
            {
                xmldoc.Load(Path.Combine(str));
                // Only item elements directly under the props root become keys, and each one's Key
                // attribute names a ComponentType member.
                XmlNodeList nodeList = xmldoc.SelectNodes("props/item");
                foreach (XmlNode xn in nodeList)
                {
                    XmlElement element = (XmlElement)xn;
                    var datas = new List<ProjectJglxSetting>();
                    // Enum.Parse matches the member name case-sensitively and throws
                    // ArgumentException for a missing or unknown name; the Add at the end of the
                    // loop throws on a Key that appears twice.
                    var key = (ComponentType)System.Enum.Parse(typeof(ComponentType), element.GetAttribute("Key"));
                    // Each nested item element is one setting, so an item with no nested items
                    // maps to an empty list.
                    foreach (XmlNode xmlNode in xn.SelectNodes("item"))
                    {
                        var data = new ProjectJglxSetting();
                        XmlElement elementnode = xmlNode as XmlElement;
                        data.AxisMaxNameLength = elementnode.GetAttribute("AxisMaxNameLength");
                        data.AxisMinNameLength = elementnode.GetAttribute("AxisMinNameLength");
                        data.AxisPreSuffix = elementnode.GetAttribute("AxisPreSuffix");
                        data.AxisPropPrefixAndSuffix = elementnode.GetAttribute("AxisPropPrefixAndSuffix");
                        data.AxisRebarCountSetType = elementnode.GetAttribute("AxisRebarCountSetType");
                        data.AxisRebarDirType = elementnode.GetAttribute("AxisRebarDirType");
                        data.AxisRebarLevelName = elementnode.GetAttribute("AxisRebarLevelName");
                        data.AxisRebarName = elementnode.GetAttribute("AxisRebarName");
                        data.AxisRebarResistLevel = elementnode.GetAttribute("AxisRebarResistLevel");
                        // PropType, and RebarCount0 and RebarCount1 below, must hold integers,
                        // because int.Parse throws FormatException on anything else, including an
                        // absent attribute.
                        data.PropType = int.Parse(elementnode.GetAttribute("PropType"));
                        // Only the first props/item element inside the setting is read; if there
                        // is none, pram is null and the next line throws.
                        var pram = elementnode.SelectNodes("props/item").Item(0) as XmlElement;
                        data.RebarCount0 = int.Parse(pram.GetAttribute("RebarCount0"));
                        data.RebarCount1 = int.Parse(pram.GetAttribute("RebarCount1"));
                        data.RebarDiameter0 = pram.GetAttribute("RebarDiameter0");
                        data.RebarDiameter1 = pram.GetAttribute("RebarDiameter1");
                        datas.Add(data);
                    }
                    dic.Add(key, datas);
                }
            }
            else
            {
                // Default table of four settings: index 0 for columns, 1 for walls, 2 for beams
                // and 3 for slabs, as the case comments say.
                List<ProjectJglxSetting> projectJglxSettings = new List<ProjectJglxSetting>();
                // Every default gets name lengths 1 to 4 and resist level "1|2". The cases differ
                // in count type, name, PropType, counts and diameters: for example, i = 0 gives
                // counts 4 and 2 with diameters 25 and 22, and the others give 2 and 2 with 14 and
                // 12.
                for (int i = 0; i < 4; i++)
                {
                    var jglx = new ProjectJglxSetting();
                    jglx.AxisMaxNameLength = "4";
                    jglx.AxisMinNameLength = "1";
                    jglx.AxisPreSuffix = "";
                    jglx.AxisPropPrefixAndSuffix = "";
                    switch (i)
                    {
                        //项目默认柱配筋
                        case 0:
                            jglx.AxisRebarCountSetType = "0";
                            jglx.AxisRebarName = "CalcCol";
                            jglx.AxisRebarResistLevel = "1|2";
                            jglx.PropType = 1;
                            jglx.RebarCount0 = 4;
                            jglx.RebarCount1 = 2;
                            jglx.RebarDiameter0 = "25";
                            jglx.RebarDiameter1 = "22";
                            break;
                        //项目默认墙配筋
                        case 1:
                            jglx.AxisRebarCountSetType = "2";
                            jglx.AxisRebarName = "CalcConc";
                            jglx.AxisRebarResistLevel = "1|2";
                            jglx.PropType = 4;
                            jglx.RebarCount0 = 2;
                            jglx.RebarCount1 = 2;
                            jglx.RebarDiameter0 = "14";
                            jglx.RebarDiameter1 = "12";
                            break;
                        //项目默认梁配筋
                        case 2:
                            jglx.AxisRebarCountSetType = "0";
                            jglx.AxisRebarName = "CalcPlank";
                            jglx.AxisRebarResistLevel = "1|2";
                            jglx.PropType = 2;
                            jglx.RebarCount0 = 2;
                            jglx.RebarCount1 = 2;
                            jglx.RebarDiameter0 = "14";
                            jglx.RebarDiameter1 = "12";
                            break;
                        //项目默认板
                        case 3:
                            jglx.AxisRebarCountSetType = "0";
                            jglx.AxisRebarName = "CalcFloors";
                            jglx.AxisRebarResistLevel = "1|2";
                            jglx.PropType = 8;
                            jglx.RebarCount0 = 2;
                            jglx.RebarCount1 = 2;
                            jglx.RebarDiameter0 = "14";
                            jglx.RebarDiameter1 = "12";
                            break;
                    }
                    projectJglxSettings.Add(jglx);
                }
                // All four keys point at the same list instance, so dic[ComponentType.Beam][0] is
                // the column default with RebarCount0 of 4, and a change made through one key
                // shows under every key.
                dic.Add(ComponentType.Col, projectJglxSettings);
                dic.Add(ComponentType.Concrete, projectJglxSettings);
                dic.Add(ComponentType.Beam, projectJglxSettings);
                dic.Add(ComponentType.Floor, projectJglxSettings);
            }

            return dic;
        }
    }
}
