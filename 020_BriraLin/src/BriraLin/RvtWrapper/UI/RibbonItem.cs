using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BriraLin.RvtWrapper.Core.UI;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.UI
{
	/// <summary>
	/// Wraps a native ribbon item; identity and all state live in the native object.
	/// </summary>
	public class RibbonItem : IRibbonItem
	{
		private Autodesk.Revit.UI.RibbonItem nativeRibbonItem;

		/// <summary>
		/// Gets the ribbon item.
		/// </summary>
		/// <returns>The ribbon item.</returns>
		internal Autodesk.Revit.UI.RibbonItem GetNativeRibbonItem()
		{
			return nativeRibbonItem;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonItem"/> class.
		/// </summary>
		/// <param name="ribbonItem">The ribbon item.</param>
		internal RibbonItem(Autodesk.Revit.UI.RibbonItem ribbonItem)
		{
			nativeRibbonItem = ribbonItem;
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			// Reference check first is a shortcut; the typed overload below does the real
			// comparison.
			if (object.ReferenceEquals(this, obj)) return true;

			// Non-RibbonItem arguments become null through the as-cast and so compare unequal.
			return Equals(obj as RibbonItem);
		}

		/// <summary>
		/// Determines whether the specified obj is equal.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns><c>true</c> if the specified obj is equal; otherwise, <c>false</c>.</returns>
		public bool Equals(RibbonItem obj)
		{
			if (object.ReferenceEquals(this, obj)) return true;

			// Two wrappers are equal when they wrap the same native item, so separate wrappers
			// around one button compare equal.
			return obj != null && obj.GetNativeRibbonItem() == GetNativeRibbonItem();
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"></see> is suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current <see cref="T:System.Object"></see>.</returns>
		public override int GetHashCode()
		{
			// Hashes the native item so the hash agrees with Equals; a null native item makes this
			// throw.
			return GetNativeRibbonItem().GetHashCode();
		}

		/// <summary>
		/// Returns the contextual help associated with this item
		/// </summary>
		/// <returns>The contextual help associated with this item.</returns>
		public IContextualHelp GetContextualHelp()
		{
			return new ContextualHelp(GetNativeRibbonItem().GetContextualHelp());
		}

		/// <summary>
		/// Sets the contextual help associated with this item.
		/// </summary>
		/// <param name="contextualHelp">The contextual help.</param>
		public void SetContextualHelp(IContextualHelp contextualHelp)
		{
			// Same cast requirement as in RibbonItemData: only this assembly's ContextualHelp is
			// accepted.
			GetNativeRibbonItem().SetContextualHelp(((ContextualHelp)contextualHelp).GetNativeContextualHelp());
		}

		/// <summary>
		/// Gets the type of the button.
		/// </summary>
		/// <value>The type of the button.</value>
		public RibbonItemType ItemType
		{
			// Relies on RibbonItemType having the same numeric values as the native item type
			// enum.
			get { return (RibbonItemType)GetNativeRibbonItem().ItemType; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="RibbonItem" /> is visible.
		/// </summary>
		/// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
		public bool Visible
		{
			get { return GetNativeRibbonItem().Visible; }

			set { GetNativeRibbonItem().Visible = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="RibbonItem" /> is enabled.
		/// </summary>
		/// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
		public bool Enabled
		{
			get { return GetNativeRibbonItem().Enabled; }

			set { GetNativeRibbonItem().Enabled = value; }
		}

		/// <summary>
		/// Gets or sets the tooltip image.
		/// </summary>
		/// <value>The tooltip image.</value>
		public ImageSource ToolTipImage
		{
			get { return GetNativeRibbonItem().ToolTipImage; }

			// Non-bitmap image sources turn into null and clear the tooltip image.
			set { GetNativeRibbonItem().ToolTipImage = value as BitmapSource; }
		}

		/// <summary>
		/// Gets or sets the long description.
		/// </summary>
		/// <value>The long description.</value>
		public string LongDescription
		{
			get { return GetNativeRibbonItem().LongDescription; }

			set { GetNativeRibbonItem().LongDescription = value; }
		}

		/// <summary>
		/// Gets or sets the tool tip.
		/// </summary>
		/// <value>The tool tip.</value>
		public string ToolTip
		{
			get { return GetNativeRibbonItem().ToolTip; }

			set { GetNativeRibbonItem().ToolTip = value; }
		}

		/// <summary>
		/// Gets or sets the text that appears on the item. The text can contain an ampersand (&amp;) 
		/// to indicate a mnemonic access key, otherwise it will default to the item's name, similar to that of ToolBarButton in winforms
		/// </summary>
		/// <value>The item text.</value>
		public virtual string ItemText
		{
			// Virtual so derived button wrappers can change how text is read or written.
			get { return GetNativeRibbonItem().ItemText; }

			set { GetNativeRibbonItem().ItemText = value; }
		}

		/// <summary>
		/// The system id of the item.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			// Read-only here, unlike RibbonItemData.Name.
			get { return GetNativeRibbonItem().Name; }
		}
	}
}
