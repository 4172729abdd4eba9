#region Using Directives

using System.Xml.Serialization;

#endregion

namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon.XmlData
{
    /// <summary>
    /// 按钮
    /// </summary>
    [XmlType]
    public class PushButton : ButtonBase
    {
    }
}
