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
		IGeometryElement get_Geometry(IOptions options);
		IGeometryElement get_Geometry();
		IParameter get_Parameter(BuiltInParameter builtInParameter);
		IParameter get_Parameter(string name);
		IParameter get_Parameter(IDefinition definition);
		/// <summary>
		/// The parameters of the element with the given name (a name may be shared by several).
		/// </summary>
		IList<IParameter> GetParameters(string name);
		/// <summary>
		/// The first parameter of the element with the given name, or null.
		/// </summary>
		IParameter LookupParameter(string name);
		IBoundingBoxXYZ get_BoundingBox(IView view);
		IElementId GetTypeId();
		bool CanBeHidden(IView view);
		bool IsHidden(IView view);
		/// <summary>
		/// The flag chooses which kind of material ids are returned.
		/// </summary>
		ICollection<IElementId> GetMaterialIds(bool paint);
		ICollection<IElementId> GetGeneratingElementIds(IGeometryObject geomObject);
		IGeometryObject GetGeometryObjectFromReference(IReference reference);
		ICollection<IElementId> GetValidTypes();
		IEntity GetEntity(ISchema schema);
		void SetEntity(IEntity entity);
		bool Equals(IElement other);
	}
}
