/*
 * Extends a checkable tree node with rule data for the activation flow: a code, an installed flag
 * and the IsQd flag. The installed state drives the display. DisplayName and NameColor have no
 * setters and are computed on each read from IsInstalled and the base Name.
 */
using System;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 激活流程中出现的，可被用户选择的规则类型表示类。
    /// </summary>
   public partial class RuleCheckableNode:CheckableTreeNode
    {
       /// <summary>
       /// 获取或者设置是否建模制定规则。
       /// </summary>
       public bool IsQd
       {
           get
           {
               return isqd;
           }
           set
           {
               this.isqd =value;
               // The hook receives the negation of the new value, which equals the previous value
               // whenever the value actually changes. Assigning the same value still calls the
               // hook.
               OnIsQdChanged(!isqd);
           }
       }
        private bool isqd;
       /// <summary>
       /// 获取或者设置规则的内码。
       /// </summary>
        public string LibraryCode
        {
            get
            {
                return libraryCode;
            }
            set
            {
                this.libraryCode = value;
            }
        }
       private string libraryCode;
        /// <summary>
       /// 获取或者设置规则是否安装。
       /// </summary>
       public bool IsInstalled
       {
           get
           {
               return isInstalled;
           }
           set
           {
               this.isInstalled = value;
               // This follows the same pattern as IsQd: going from false to true passes false, the
               // prior value.
               OnIsInstalledChanged(!isInstalled);
              
           }
       }
       private bool isInstalled;

       /// <summary>
       /// 获取规则的显示名称。
       /// </summary>
       public string DisplayName
       {
           get
           {
               // Example: a Name of "A" gives "A（已安装）" when installed and "A" when not.
               if (IsInstalled)
                   return String.Concat(Name, "（已安装）");
               else
                   return Name;
           }
       }
       /// <summary>
       /// 获取或者设置名称字符串的颜色。
       /// </summary>
      public Brush NameColor
       {
           get
           {
               // A new brush is created on every read: gray for installed rules, black otherwise.
               if (IsInstalled)
                   return new SolidColorBrush(Colors.Gray);
               else
                   return new SolidColorBrush(Colors.Black);
           }
       }
    }
}
