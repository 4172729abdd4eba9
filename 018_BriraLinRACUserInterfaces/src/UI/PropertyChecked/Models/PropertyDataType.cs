/*
 * Which value kinds a property accepts; None, value 0, is the default.
 */
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked.Models
{
    public enum PropertyDataType
    {
        None,/*未知类型*/
        OnlyText,/*只允许文本类型*/
        OnlyNumber,/*只允许数值类型*/
        TextNumber,/*文本和数值类型都可*/
    }
}
