/*
 * Wraps a Revit element behind the IElement interface. Each property and method forwards to the
 * held Revit element and wraps the result in a new wrapper, such as a Category, ElementId or
 * Parameter. Wrapper arguments such as views, definitions, references and schemas are cast back to
 * their concrete wrapper classes to reach the Revit objects inside. Because every read builds a
 * fresh wrapper, equality and hashing go by the underlying Revit element rather than by wrapper
 * identity. The public constructor sets the element; the protected one leaves it unset, and
 * members need it set before they are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensibleStorage;
using BriraLin.RvtWrapper.DB.ExtensibleStorage;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// A Revit element.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Element), typeof(IElement), typeof(Element))]
    public class Element : IElement, IDisposable
    {
        /// <summary>
        /// The Revit <see cref="Autodesk.Revit.DB.Element"/> to which this <see cref="Element"/> is delegated.
        /// </summary>
        public Autodesk.Revit.DB.Element RvtElement { get; private set; }

        /// <summary>
        /// Every member below reads RvtElement, so the element passed here is what they all
        /// delegate to.
        /// </summary>
        public Element(Autodesk.Revit.DB.Element rvtElement)
        {
            RvtElement = rvtElement;
        }

        /// <summary>
        /// For wrappers made without their element; the wrapper mapping binds it afterwards through
        /// RvtElement.
        /// </summary>
        protected Element()
        {
        }

        /// <summary>The Revit element under the names the derived wrappers read it by.</summary>
        internal Autodesk.Revit.DB.Element InternalObject => RvtElement;
        internal Autodesk.Revit.DB.Element RevitElement => RvtElement;
        internal Autodesk.Revit.DB.Element ARvtElement => RvtElement;
        internal Autodesk.Revit.DB.Element Owner => RvtElement;
        internal Autodesk.Revit.DB.Element Value => RvtElement;
        internal Autodesk.Revit.DB.Element ctx => RvtElement;
        internal Autodesk.Revit.DB.Element I => RvtElement;
        internal Autodesk.Revit.DB.Element o => RvtElement;
        internal Autodesk.Revit.DB.Element _Ix => RvtElement;
        /// <summary>
        /// Like each property above, this reads RvtElement at call time rather than keeping its own
        /// copy, so every name stays in step with the element the wrapper holds.
        /// </summary>
        internal Autodesk.Revit.DB.Element GetInternalRevitElement() => RvtElement;

        #region Revit parity APIs

        /// <inheritdoc cref="IElement.Category"/>
        public ICategory Category => RvtElement.Category == null ? null : new Category(RvtElement.Category);

        /// <inheritdoc cref="IElement.Document"/>
        public IDocument Document => new Document(RvtElement.Document);

        /// <inheritdoc cref="IElement.Id"/>
        public IElementId Id => new ElementId(RvtElement.Id);

        /// <inheritdoc cref="IElement.LevelId"/>
        public virtual IElementId LevelId => new ElementId(RvtElement.LevelId);

        /// <inheritdoc cref="IElement.GroupId"/>
        public IElementId GroupId => new ElementId(RvtElement.GroupId);

        /// <inheritdoc cref="IElement.Location"/>
        public virtual ILocation Location => BimTypesAndRevitTypesMatcher.NewLocation(RvtElement.Location);

        /// <inheritdoc cref="IElement.Name"/>
        public virtual string Name
        {
            // Both accessors go straight to the Revit element, so setting the name follows Revit's
            // own rules for changing a document, such as needing an open transaction.
            get => RvtElement.Name;
            set => RvtElement.Name = value;
        }

        /// <inheritdoc cref="IElement.UniqueId"/>
        public string UniqueId => RvtElement.UniqueId;

        /// <inheritdoc cref="IElement.IsValidObject"/>
        public bool IsValidObject => RvtElement.IsValidObject;

        /// <inheritdoc cref="IElement.Parameters"/>
        public IList<IParameter> Parameters => RvtElement.Parameters.AsList(e => new Parameter(e));

        /// <inheritdoc cref="IElement.Geometry(IOptions)"/>
        public IGeometryElement get_Geometry(IOptions options) => Utils.Wrap<IGeometryElement>(RvtElement.get_Geometry(Convert.getRevitObject(options) as Autodesk.Revit.DB.Options));

        /// <inheritdoc cref="IElement.Geometry"/>
        public IGeometryElement get_Geometry() => Utils.Wrap<IGeometryElement>(RvtElement.get_Geometry(new Autodesk.Revit.DB.Options()));

        /// <inheritdoc cref="IElement.Parameter(Core.DB.BuiltInParameter)"/>
        public IParameter get_Parameter(Core.DB.BuiltInParameter builtInParameter)
        {
            // The cast maps the wrapper enum to Revit's by numeric value, so the two enums must
            // share values. The wrapper is built around Revit's result as it comes back.
            return new Parameter(RvtElement.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)builtInParameter));
        }

        /// <inheritdoc cref="IElement.Parameter(string)"/>
        public IParameter get_Parameter(string name)
        {
            return new Parameter(RvtElement.get_Parameter(name));
        }

        /// <inheritdoc cref="IElement.Parameter(IDefinition)"/>
        public IParameter get_Parameter(IDefinition definition)
        {
            // A direct cast, so the definition must be this library's Definition wrapper; any
            // other IDefinition implementation throws InvalidCastException.
            return new Parameter(RvtElement.get_Parameter(((Definition)definition).RvtDefinition));
        }

        /// <summary>
        /// Each matching parameter is wrapped into a new list, which is empty when no parameter has
        /// that name.
        /// </summary>
        public IList<IParameter> GetParameters(string name) => RvtElement.GetParameters(name).Select(p => (IParameter)new Parameter(p)).ToList();

        public IParameter LookupParameter(string name)
        {
            var parameter = RvtElement.LookupParameter(name);
            // Returns null, not an empty wrapper, when Revit finds no parameter with this name, so
            // callers can test the result for null.
            return parameter == null ? null : new Parameter(parameter);
        }

        /// <inheritdoc cref="IElement.GetTypeId"/>
        public IElementId GetTypeId() => new ElementId(RvtElement.GetTypeId());

        /// <inheritdoc cref="IElement.CanBeHidden(IView)"/>
        public bool CanBeHidden(IView view) => RvtElement.CanBeHidden(((View)view).RvtView);

        /// <inheritdoc cref="IElement.IsHidden(IView)"/>
        public bool IsHidden(IView view) => RvtElement.IsHidden(((View)view).RvtView);

        /// <inheritdoc cref="IElement.Dispose"/>
        public void Dispose() => RvtElement.Dispose();

        /// <summary>
        /// A null view is passed on to Revit as null, which asks for the element's model bounding
        /// box rather than one for a particular view.
        /// </summary>
        public IBoundingBoxXYZ get_BoundingBox(IView view) => new BoundingBoxXYZ(RvtElement.get_BoundingBox(view == null ? null : ((View)view).RvtView));

        /// <summary>
        /// Builds a fresh list of wrapped ids on each call, so changing the list does not change
        /// the element.
        /// </summary>
        public ICollection<IElementId> GetMaterialIds(bool paint) => RvtElement.GetMaterialIds(paint).Select(e => (IElementId)new ElementId(e)).ToList();

        /// <summary>
        /// The geometry object must be this library's GeometryObject wrapper, because of the direct
        /// cast used to reach the Revit object.
        /// </summary>
        public ICollection<IElementId> GetGeneratingElementIds(IGeometryObject geomObject) => RvtElement.GetGeneratingElementIds(((GeometryObject)geomObject).RevitGeometryObject).Select(e => (IElementId)new ElementId(e)).ToList();

        public IGeometryObject GetGeometryObjectFromReference(IReference reference) => new GeometryObject(RvtElement.GetGeometryObjectFromReference(((Reference)reference).RvtReference));

        public ICollection<IElementId> GetValidTypes() => RvtElement.GetValidTypes().Select(e => (IElementId)new ElementId(e)).ToList();

        /// <summary>
        /// Like SetEntity below, this casts to the concrete Schema or Entity wrapper to reach the
        /// Revit extensible storage object.
        /// </summary>
        public IEntity GetEntity(ISchema schema) => new Entity(RvtElement.GetEntity(((Schema)schema).RvtSchema));

        public void SetEntity(IEntity entity) => RvtElement.SetEntity(((Entity)entity).RvtEntity);

        /// <summary>
        /// Casts the other element to Element and compares the Revit elements themselves, so two
        /// wrappers built separately around one element are equal.
        /// </summary>
        public bool Equals(IElement other) => RvtElement.Equals(((Element)other).RvtElement);

        /// <summary>
        /// Wrappers of one Revit element are equal (each read makes a new wrapper), so elements
        /// can be compared and used as keys.
        /// </summary>
        public override bool Equals(object obj) => obj is Element other && Equals(RvtElement, other.RvtElement);

        /// <summary>
        /// Hashes the Revit element so that equal wrappers give equal hashes. An unbound wrapper
        /// hashes to 0, and two unbound wrappers are also equal, because Equals(null, null) is
        /// true.
        /// </summary>
        public override int GetHashCode() => RvtElement == null ? 0 : RvtElement.GetHashCode();

        #endregion
    }
}
