/*
 * Four element groups a colour can be set for; ConvertElements, value 0, is the default.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ElementColorSet.ViewModels
{
    public enum NeedSetColorType
    {
        ConvertElements,//需要换算的构件
        NoConvertElements,//无需换算的构件
        ZnbzElements,//自动标注的构件
        ComponentCategory//一种构件类型的构件
    }
}
