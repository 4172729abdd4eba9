/*
 * Ribbon panel contract. Items are added one at a time or as stacks of two or three, with
 * separators and a slide-out in between, and read back with GetItems. The panel also carries its
 * enabled state, visibility, title and name.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BriraLin.RvtWrapper.Core.UI {
    public interface IRibbonPanel {
        IList<IRibbonItem> GetItems();
        void AddSeparator();
        IRibbonItem AddItem(IRibbonItemData ribbonItemData);
        IList<IRibbonItem> AddStackedItems(IRibbonItemData ribbonItemData1, IRibbonItemData ribbonItemData2, IRibbonItemData ribbonItemData3);
        IList<IRibbonItem> AddStackedItems(IRibbonItemData ribbonItemData1, IRibbonItemData ribbonItemData2);
        void AddSlideOut();
        /// <summary>
        /// Any public Equals(object), including the one inherited from object, satisfies this
        /// member; the one-byte marshaling applies only across interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Equals(object p0);
        bool Enabled {
            get;
            set;
        }

        bool Visible {
            get;
            set;
        }

        string Title {
            get;
            set;
        }

        string Name {
            get;
            set;
        }
    }
}
