using System.Windows.Media;
using System.Windows.Media.Imaging;
using BriraLin.RvtWrapper.Core.UI;
using Autodesk.Revit.UI;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.UI
{
	/// <summary>
	/// Thin pass-through over the native item data; every setter writes to the native object
	/// immediately and nothing is cached here.
	/// </summary>
	public class RibbonItemData : IRibbonItemData
	{
		private Autodesk.Revit.UI.RibbonItemData nativeRibbonItemData;

		/// <summary>
		/// Gets the ribbon item data.
		/// </summary>
		/// <returns>The ribbon item data.</returns>
		internal Autodesk.Revit.UI.RibbonItemData RevitPushButtonData
		{
			get { return GetNativeRibbonItemData(); }
		}

		internal Autodesk.Revit.UI.RibbonItemData GetNativeRibbonItemData()
		{
			return nativeRibbonItemData;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonItemData"/> class.
		/// </summary>
		/// <param name="ribbonItemData">The ribbon item data.</param>
		internal RibbonItemData(Autodesk.Revit.UI.RibbonItemData ribbonItemData)
		{
			nativeRibbonItemData = ribbonItemData;
		}


		/// <summary>
		/// Returns the contextual help associated with this item
		/// </summary>
		/// <returns>The contextual help associated with this item.</returns>
		public IContextualHelp GetContextualHelp()
		{
			return new ContextualHelp(GetNativeRibbonItemData().GetContextualHelp());
		}

		/// <summary>
		/// Sets the contextual help associated with this item.
		/// </summary>
		/// <param name="contextualHelp">The contextual help.</param>
		public void SetContextualHelp(IContextualHelp contextualHelp)
		{
			// The argument must be this assembly's ContextualHelp; any other IContextualHelp
			// implementation makes the cast throw InvalidCastException.
			GetNativeRibbonItemData().SetContextualHelp(((ContextualHelp)contextualHelp).GetNativeContextualHelp());
		}

		/// <summary>
		/// Gets or sets the tooltip image.
		/// </summary>
		/// <value>The tooltip image.</value>
		public ImageSource ToolTipImage
		{
			get { return GetNativeRibbonItemData().ToolTipImage; }

			// An ImageSource that is not a BitmapSource (for example a DrawingImage) becomes null
			// here, which clears the tooltip image instead of setting it.
			set { GetNativeRibbonItemData().ToolTipImage = value as BitmapSource; }
		}

		/// <summary>
		/// Gets or sets the long description.
		/// </summary>
		/// <value>The long description.</value>
		public string LongDescription
		{
			get { return GetNativeRibbonItemData().LongDescription; }
			set { GetNativeRibbonItemData().LongDescription = value; }
		}

		/// <summary>
		/// Gets or sets the tool tip.
		/// </summary>
		/// <value>The tool tip.</value>
		public string ToolTip
		{
			get { return GetNativeRibbonItemData().ToolTip; }
			set { GetNativeRibbonItemData().ToolTip = value; }
		}

		/// <summary>
		/// The system id of the item.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return GetNativeRibbonItemData().Name; }
			set { GetNativeRibbonItemData().Name = value; }
		}
	}
}
