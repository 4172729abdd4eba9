/*
 * XmlSerializer builds a panel from its Name and Visible attributes and its button children. The
 * tag of each child element picks the concrete class that is added to Buttons, in document order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData
{
    /// <summary>
    /// 用于映射RAC.addin文件中Panel节点的类
    /// </summary>
    [XmlType]
    public class Panel
    {
        private string _name;
        private bool _visible;
        private List<ButtonBase> _buttons;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A missing attribute leaves false; values other than true, false, 1 or 0 make
        /// deserialization throw.
        /// </summary>
        [XmlAttribute("Visible")]
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// The button elements sit directly under Panel with no wrapper. A PullDownPushButton
        /// element placed here is not mapped, and on writing an item of any other ButtonBase type
        /// throws.
        /// </summary>
        [XmlElement(Type = typeof(BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData.PushButton), ElementName = "PushButton"),
        XmlElement(Type = typeof(BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData.SplitButton), ElementName = "SplitButton"),
        XmlElement(Type = typeof(BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData.PullDownButton), ElementName = "PullDownButton")]
        public List<ButtonBase> Buttons
        {
            get { return _buttons; }
            set { _buttons = value; }
        }
    }
}
