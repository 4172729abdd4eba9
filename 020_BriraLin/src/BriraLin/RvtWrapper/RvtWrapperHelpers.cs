/*
 * Extension methods, spread over several namespaces, that move objects between host and wrapper
 * forms. Every host-to-wrapper method hands the object to BimTypesAndRevitTypesMatcher.NewObject,
 * and every wrapper-to-host method hands it to BimTypesAndRevitTypesMatcher.GetRevitObject; many
 * are the same conversion under different names. Typed results use direct casts, so a result of
 * another reference type throws InvalidCastException instead of giving null.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper
{
    using Rvt = Autodesk.Revit.DB;

    /// <summary>
    /// The host-to-wrapper conversions under the names the wrappers call them by; each forwards
    /// to BimTypesAndRevitTypesMatcher.
    /// </summary>
    internal static class RvtWrapperHelpers
    {
        /// <summary>
        /// Not an extension method; a call ToExtRvt(x) with a host XYZ picks the more specific
        /// extension overload further down, and its result is cast to XYZ.
        /// </summary>
        internal static object ToExtRvt(object rvtObject) => BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static object ToAPI(this Rvt.APIObject rvtObject) => BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        /// <summary>
        /// Generic form of ToAPI: the caller names the wrapper type, and a wrong type argument
        /// throws at the cast.
        /// </summary>
        internal static T ToAPI<T>(this Rvt.APIObject rvtObject) => (T)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static ICurtainGrid ToAPIObject(this Rvt.CurtainGrid rvtObject) => (ICurtainGrid)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static IElementId Wrap(this Rvt.ElementId rvtObject) => (IElementId)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static ITransform Wrap(this Rvt.Transform rvtObject) => (ITransform)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static IEdge Wrap(this Rvt.Edge rvtObject) => (IEdge)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static IUV Wrap(this Rvt.UV rvtObject) => (IUV)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static XYZ Wrap(this Rvt.XYZ rvtObject) => (XYZ)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static XYZ ToWrapper(this Rvt.XYZ rvtObject) => (XYZ)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        /// <summary>
        /// As an extension on object this applies to any value; a host XYZ picks the more specific
        /// ToWrapper above and gets an XYZ back instead of object.
        /// </summary>
        internal static object ToWrapper(this object rvtObject) => BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static IElement ToDom(this Rvt.Element rvtObject) => (IElement)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static ICurveArray ToDom(this Rvt.CurveArray rvtObject) => (ICurveArray)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        /// <summary>
        /// The host enum value is boxed on its way to NewObject, and the cast unboxes the result as
        /// the wrapper enum.
        /// </summary>
        internal static ViewDetailLevel ToDom(this Rvt.ViewDetailLevel rvtObject) => (ViewDetailLevel)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static object ToRevitObject(this object bimObject) => BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.XYZ ToRevit(this XYZ bimObject) => (Rvt.XYZ)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.ViewDetailLevel ToRevit(this ViewDetailLevel bimObject) => (Rvt.ViewDetailLevel)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        /// <summary>
        /// Same conversion as ToRevit for XYZ; ToRvtDb_ElementId below likewise repeats ToRvtType
        /// for ElementId.
        /// </summary>
        internal static Rvt.XYZ ToRvtType(this XYZ bimObject) => (Rvt.XYZ)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.Document ToRvtType(this IDocument bimObject) => (Rvt.Document)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.ElementId ToRvtType(this IElementId bimObject) => (Rvt.ElementId)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.Element ToRvtDb_Element(this IElement bimObject) => (Rvt.Element)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.ElementId ToRvtDb_ElementId(this IElementId bimObject) => (Rvt.ElementId)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.Document ToRvtDb_Document(this IDocument bimObject) => (Rvt.Document)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.FilterableValueProvider ToRvtDb_FilterableValueProvider(this IFilterableValueProvider bimObject) => (Rvt.FilterableValueProvider)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Rvt.FilterNumericRuleEvaluator ToRvtDb_FilterNumericRuleEvaluator(this IFilterNumericRuleEvaluator bimObject) => (Rvt.FilterNumericRuleEvaluator)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        /// <summary>
        /// Same conversion as Wrap for an ElementId.
        /// </summary>
        internal static IElementId ToCore_Db_IElementId(this Rvt.ElementId rvtObject) => (IElementId)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static Core.DB.Mechanical.IFlexDuctType ToBimRvtFlexDuctType(this Rvt.Mechanical.FlexDuctType rvtObject) => (Core.DB.Mechanical.IFlexDuctType)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static XYZ ToExtRvt(this Rvt.XYZ rvtObject) => (XYZ)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);

        internal static Rvt.ExtensibleStorage.Entity ToApi(this Core.DB.ExtensibleStorage.IEntity bimObject) => (Rvt.ExtensibleStorage.Entity)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        /// <summary>
        /// The items of a host collection, each turned into its wrapper by <paramref name="wrap"/>.
        /// </summary>
        internal static System.Collections.IEnumerator ForwardIterator<TRvt, TBim>(this System.Collections.Generic.IEnumerable<TRvt> rvtObjects, System.Func<TRvt, TBim> wrap) => System.Linq.Enumerable.Select(rvtObjects, wrap).GetEnumerator();

        /// <summary>
        /// Unlike ForwardIterator, this runs at once. Each item is cast to a host Parameter, which
        /// throws if one is not; wrap then runs once per parameter, and the results are kept in a
        /// new list.
        /// </summary>
        internal static System.Collections.Generic.IList<IParameter> AsList(this Rvt.ParameterSet rvtObjects, System.Func<Rvt.Parameter, IParameter> wrap) => System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<Rvt.Parameter>(rvtObjects), wrap));
    }
}

namespace BriraLin.RvtWrapper.Core.Extensions
{
    /// <summary>
    /// Wrap&lt;T&gt;: a host object's wrapper as the interface the caller names.
    /// </summary>
    internal static class WrapExtensions
    {
        /// <summary>
        /// Extension on object, so it is offered on any value wherever this namespace is in scope;
        /// the cast throws if the wrapper returned does not implement T.
        /// </summary>
        internal static T Wrap<T>(this object rvtObject) => (T)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);
    }
}

namespace BriraLin.RvtWrapper.Serialisation
{
    /// <summary>
    /// Converts a host XYZ to the wrapper XYZ, the same conversion ToWrapper and ToExtRvt give.
    /// </summary>
    internal static class XYZSerialisation
    {
        internal static Core.DB.XYZ ToBriraLinXYZ(this Autodesk.Revit.DB.XYZ rvtObject) => (Core.DB.XYZ)BimTypesAndRevitTypesMatcher.NewObject(rvtObject);
    }
}

namespace BriraLin.RvtWrapper.Extensions
{
    /// <summary>
    /// rebase gives the wrapper object behind an interface; fix the host object a wrapper holds.
    /// </summary>
    internal static class WrapperExtensions
    {
        /// <summary>
        /// Returns its argument unchanged; no lookup or cast happens.
        /// </summary>
        internal static object rebase(this object bimObject) => bimObject;

        /// <summary>
        /// Both fix overloads cast the unwrapped result to the host type and throw if it is another
        /// type.
        /// </summary>
        internal static Autodesk.Revit.DB.ElementSet fix(this BriraLin.RvtWrapper.DB.ElementSet bimObject) => (Autodesk.Revit.DB.ElementSet)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);

        internal static Autodesk.Revit.DB.FamilyInstance fix(this BriraLin.RvtWrapper.DB.FamilyInstance bimObject) => (Autodesk.Revit.DB.FamilyInstance)BimTypesAndRevitTypesMatcher.GetRevitObject(bimObject);
    }
}
