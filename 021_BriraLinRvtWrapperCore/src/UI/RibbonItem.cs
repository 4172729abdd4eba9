/*
 * Two ribbon contracts: the item returned once it is added to a panel, and the data that describes
 * it beforehand. Both carry a tooltip, tooltip image, long description and contextual help. Only
 * the data lets Name be set, and only the item has item text, item type, visibility and enabled
 * state.
 */
using System.Windows.Media;

namespace BriraLin.RvtWrapper.Core.UI {   
    /// <summary>
    /// The RibbonItem returned when calling AddItem on a RibbonPanel.
    /// </summary>
    public interface IRibbonItem {
        /// <summary>
        /// Help is read and replaced as a whole through this getter and setter pair, not through a
        /// property.
        /// </summary>
        IContextualHelp GetContextualHelp();
        void SetContextualHelp(IContextualHelp contextualHelp);
        RibbonItemType ItemType {
            get;
        }
        bool Visible {
            get;
            set;
        }

        bool Enabled {
            get;
            set;
        }

        ImageSource ToolTipImage {
            get;
            set;
        }

        string LongDescription {
            get;
            set;
        }

        string ToolTip {
            get;
            set;
        }

        /// <summary>
        /// ItemText
        /// </summary>
        string ItemText {
            get;
            set;
        }

        string Name {
            get;
        }        
    }

    /// <summary>
    /// Passed to IRibbonPanel.AddItem and AddStackedItems; Name is settable here but read-only on
    /// IRibbonItem.
    /// </summary>
    public interface IRibbonItemData {
        IContextualHelp GetContextualHelp();
        void SetContextualHelp(IContextualHelp contextualHelp);
        ImageSource ToolTipImage {
            get;
            set;
        }        

        string LongDescription {
            get;
            set;
        }

        string ToolTip {
            get;
            set;
        }

        string Name {
            get;
            set;
        }
    }
}
