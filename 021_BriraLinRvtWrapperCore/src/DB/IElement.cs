using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Base element contract that every model element wrapper extends.
	/// </summary>
	public interface IElement : IDisposable
	{
		ICategory Category { get; }
		IDocument Document { get; }
		IElementId Id { get; }
		IElementId LevelId { get; }
		IElementId GroupId { get; }
		ILocation Location { get; }
		string Name { get; set; }
		string UniqueId { get; }
		bool IsValidObject { get; }
		IList<IParameter> Parameters { get; }
		/// <summary>
		/// The overload without options takes no geometry settings from the caller.
		/// </summary>
		IGeometryElement get_Geometry(IOptions p0);
		IGeometryElement get_Geometry();
		IParameter get_Parameter(BuiltInParameter p0);
		IParameter get_Parameter(string p0);
		IParameter get_Parameter(IDefinition p0);
		/// <summary>
		/// The parameters of the element with the given name (a name may be shared by several).
		/// </summary>
		IList<IParameter> GetParameters(string name);
		/// <summary>
		/// The first parameter of the element with the given name, or null.
		/// </summary>
		IParameter LookupParameter(string name);
		IBoundingBoxXYZ get_BoundingBox(IView p0);
		IElementId GetTypeId();
		bool CanBeHidden(IView p0);
		bool IsHidden(IView p0);
		/// <summary>
		/// The flag chooses which kind of material ids are returned.
		/// </summary>
		ICollection<IElementId> GetMaterialIds(bool p0);
		ICollection<IElementId> GetGeneratingElementIds(IGeometryObject p0);
		IGeometryObject GetGeometryObjectFromReference(IReference p0);
		ICollection<IElementId> GetValidTypes();
		IEntity GetEntity(ISchema p0);
		void SetEntity(IEntity p0);
		bool Equals(IElement p0);
	}
}
