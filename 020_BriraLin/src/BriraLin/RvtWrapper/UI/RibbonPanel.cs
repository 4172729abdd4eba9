/*
 * Wraps a Revit ribbon panel held in a private field, forwarding each call and property to it and
 * converting results into the add-in's own item wrappers. Item data passed in is cast to the
 * concrete RibbonItemData type so its push-button data can be unwrapped before Revit sees it. Each
 * item Revit returns is wrapped in a new RibbonItem, so callers only deal with the interface
 * types. Equality and hashing defer to the wrapped panel, so two wrappers around one Revit panel
 * compare equal.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

using RI = Autodesk.Revit.UI.RibbonItem;
using RP = Autodesk.Revit.UI.RibbonPanel;
using IRibbonItem = BriraLin.RvtWrapper.Core.UI.IRibbonItem;
using IRibbonItemData = BriraLin.RvtWrapper.Core.UI.IRibbonItemData;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RvtWrapper.UI
{
    /// <summary>
    /// Represents a panel on a Revit ribbon tab where the controls for this add-in will live.
    /// </summary>
    public class RibbonPanel : IRibbonPanel
    {
        /// <summary>
        /// An instance of this class wraps the Revit <see cref="Autodesk.Revit.UI.RibbonPanel"/> class.
        /// Because that class is sealed, this instance contains the source panel
        /// and gets and sets its properties.
        /// </summary>
        private RP RevitRibbonPanel;

        internal RP GetRevitPanel()
        {
            return RevitRibbonPanel;
        }

        private void SetRevitPanel(RP revitPanel)
        {
            RevitRibbonPanel = revitPanel;
        }

        #region Constructors
        internal RibbonPanel(RP ribbon)
        {
            RevitRibbonPanel = ribbon;
        }
        #endregion

        #region IRibbonPanel implementation
        public IList<IRibbonItem> GetItems()
        {
            var revitRibbonItems = RevitRibbonPanel.GetItems();
            // A fresh RibbonItem is built for each Revit item on every call, so repeated calls
            // return distinct wrapper objects around the same Revit items.
            return revitRibbonItems.Select(ribbonItem => new RibbonItem(ribbonItem)).ToList<IRibbonItem>();
        }
    
        public void AddSeparator()      {     RevitRibbonPanel.AddSeparator();      }

        public IRibbonItem AddItem(IRibbonItemData ribbonItemData)
        {
            // The cast throws InvalidCastException if the argument is some other IRibbonItemData
            // implementation; only its push-button data is passed to Revit.
            var button = RevitRibbonPanel.AddItem(((RibbonItemData) ribbonItemData).RevitPushButtonData);
            return new RibbonItem(button);
        }

        public IList<IRibbonItem> AddStackedItems(IRibbonItemData ribbonItemData1, IRibbonItemData ribbonItemData2, IRibbonItemData ribbonItemData3)
        {
            // Each argument is cast to RibbonItemData as in AddItem, and the returned wrappers
            // keep the order of the list Revit gives back.
            var revitRibbonItems = 
                RevitRibbonPanel.AddStackedItems(
                    ((RibbonItemData)ribbonItemData1).RevitPushButtonData,
                    ((RibbonItemData)ribbonItemData2).RevitPushButtonData,
                    ((RibbonItemData)ribbonItemData3).RevitPushButtonData);
            return revitRibbonItems.Select(ribbonItem => new RibbonItem(ribbonItem)).ToList<IRibbonItem>();
        }

        public IList<IRibbonItem> AddStackedItems(IRibbonItemData ribbonItemData1, IRibbonItemData ribbonItemData2)
        {
            // Two-item form of the stacked add, with the same casting rule and the same ordering
            // of the returned wrappers.
            var revitRibbonItems =
                RevitRibbonPanel.AddStackedItems(
                    ((RibbonItemData)ribbonItemData1).RevitPushButtonData,
                    ((RibbonItemData)ribbonItemData2).RevitPushButtonData);
            return revitRibbonItems.Select(ribbonItem => new RibbonItem(ribbonItem)).ToList<IRibbonItem>();
        }

        public void AddSlideOut()       {       RevitRibbonPanel.AddSlideOut();        }
        #endregion
        #region Equality
        public override bool Equals(Object obj)
        {
            // The type check also rejects null, so Equals(null) returns false here without
            // reaching the typed overload.
            if (!(obj is RibbonPanel))
            {
                return false;
            }
            return Equals((RibbonPanel)obj);
        }
        public bool Equals(RibbonPanel other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            // Compares the wrapped Revit panels rather than the wrappers, which keeps equality
            // consistent with GetHashCode below.
            return RevitRibbonPanel.Equals(other.RevitRibbonPanel);
        }
        public override int GetHashCode()
        {
            return RevitRibbonPanel.GetHashCode();
        }
        #endregion
        
        #region IRibbonPanel Properties
        public bool Enabled
        {
            get { return RevitRibbonPanel.Enabled; }
            set { RevitRibbonPanel.Enabled = value; }
        }
        
        public bool Visible
        {
            get { return RevitRibbonPanel.Visible; }
            set { RevitRibbonPanel.Visible = value; }
        }
        
        public string Title
        {
            get { return RevitRibbonPanel.Title; }
            set { RevitRibbonPanel.Title = value; }
        }

        public string Name
        {
            get { return RevitRibbonPanel.Name; }
            // The setter always throws NotSupportedException, so the name can only be read through
            // this wrapper.
            set { throw new NotSupportedException("RibbonPanel name can't be set after RibbonPanel is created"); }
        }
        #endregion
    }
}
