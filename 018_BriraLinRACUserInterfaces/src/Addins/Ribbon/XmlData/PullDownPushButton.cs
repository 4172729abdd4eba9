#region Using Directives

using System.Xml.Serialization;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData
{
    /// <summary>
    /// 下拉按钮中的可点击项
    /// </summary>
    [XmlType]
    public class PullDownPushButton : ButtonBase
    {
    }
}
