using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.UI;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.UI
{
	/// <summary>
	/// Inherits the lookup members so a command id instance can also serve lookups; the export
	/// attributes are not inherited here, so this type is not itself an exported part.
	/// </summary>
	public class RevitCommandId : RevitCommandIdStatic,IRevitCommandId 
	{
		/// <summary>
		/// Set only by the internal constructor, so only this assembly can create wrappers around a
		/// native id.
		/// </summary>
		private Autodesk.Revit.UI.RevitCommandId nativeCommandId;

		/// <summary>
		/// Gets the revit command.
		/// </summary>
		/// <returns>The revit command.</returns>
		internal Autodesk.Revit.UI.RevitCommandId GetNativeCommandId()
		{
			return nativeCommandId;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="RevitCommandId"/> class.
		/// </summary>
		/// <param name="revitCommandId">The revit command id.</param>
		internal RevitCommandId(Autodesk.Revit.UI.RevitCommandId revitCommandId)
		{
			nativeCommandId = revitCommandId;


		}

		/// <summary>
		/// Gets a value indicating whether this instance has binding.
		/// </summary>
		/// <value><c>true</c> if this instance has binding; otherwise, <c>false</c>.</value>
		public bool HasBinding
		{
			// Each property reads straight through to the native id, so a null native id fails on
			// first access rather than at construction.
			get { return GetNativeCommandId().HasBinding; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance can have binding.
		/// </summary>
		/// <value><c>true</c> if this instance can have binding; otherwise, <c>false</c>.</value>
		public bool CanHaveBinding
		{
			get { return GetNativeCommandId().CanHaveBinding; }
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public uint Id
		{
			get { return (uint)GetNativeCommandId().Id; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return GetNativeCommandId().Name; }
		}
	}
}
