/*
 * An empty class whose only member is a parameterless constructor.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.Singleton
{
    public class ConvertSingleton
    {
        public ConvertSingleton()
        {
        }
    }
}
