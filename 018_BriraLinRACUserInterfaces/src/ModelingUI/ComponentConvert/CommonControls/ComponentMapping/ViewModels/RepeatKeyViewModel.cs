/*
 * Plain holder for a component name, a repeated key and an edited key, with no change
 * notifications.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels
{
    public class RepeatKeyViewModel 
    {
        #region 类属性
        public string ComponentName { get; set; }
        public string RepeatKey { get; set; }
        public string EditKey { get; set; }
        #endregion
    }
}
