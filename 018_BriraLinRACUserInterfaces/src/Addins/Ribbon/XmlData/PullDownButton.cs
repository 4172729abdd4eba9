/*
 * Adds the drop-down's items to the shared button values. Each PullDownPushButton child element
 * becomes one list entry, in document order, with no wrapper element around them.
 */
#region Using Directives

using System.Collections.Generic;
using System.Xml.Serialization;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData
{
    /// <summary>
    /// 下拉按钮
    /// </summary>
    [XmlType]
    public class PullDownButton : ButtonBase
    {
        private List<PullDownPushButton> _pullDownPushButtons;

        /// <summary>
        /// 下拉项集合
        /// </summary>
        [XmlElement("PullDownPushButton")]
        public List<PullDownPushButton> PullDownPushButtons
        {
            get { return _pullDownPushButtons; }
            set { _pullDownPushButtons = value; }
        }
    }
}
