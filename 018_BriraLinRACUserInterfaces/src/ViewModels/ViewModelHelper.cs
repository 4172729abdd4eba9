using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.ViewModels
{
    /// <summary>
    /// Values the method dialogs share.
    /// </summary>
    public static class ViewModelHelper
    {
        /// <summary>
        /// The property types (属性类型种类) a method can be kept under.
        /// </summary>
        public static IList<string> CurrentSXLXZL
        {
            get { return StringTable.SxlxList.Split(','); }
        }
    }
}
