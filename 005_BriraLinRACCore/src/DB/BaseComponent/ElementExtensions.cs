using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.BaseComponent
{
    /// <summary>
    /// What the checks read of an element beyond the wrapper's members.
    /// </summary>
    public static class ElementExtensions
    {
        /// <summary>
        /// The element's parameter of the id. The level (LEVEL_PARAM, the layer parameter) is read under
        /// the name the element's kind gives it: a wall's base constraint, a family instance's level.
        /// </summary>
        public static IParameter GetParameter(this IElement element, BuiltInParameter id)
        {
            if (id == BuiltInParameter.LEVEL_PARAM && element is IWall)
            {
                return element.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);
            }
            if (id == BuiltInParameter.LEVEL_PARAM && element is IFamilyInstance)
            {
                return element.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM);
            }
            return element.get_Parameter(id);
        }

        /// <summary>
        /// The element's own transform: a family instance's placement, no move for other elements.
        /// </summary>
        public static ITransform GetTransform(this IElement element)
        {
            var instance = element as IInstance;
            return instance != null
                ? instance.GetTransform()
                : MefContainer.Container.GetExportedValue<ICreationApplication>().NewTransformTranslation(XYZ.Zero);
        }

        /// <summary>
        /// The IFC group values of the document's elements.
        /// </summary>
        public static GroupManager GetIGroupManager(this IDocument document)
        {
            return new GroupManager(document, null);
        }

        /// <summary>
        /// The IFC group values of the element (and of the types of its document).
        /// </summary>
        public static GroupManager GetIGroupManager(this IElement element)
        {
            return new GroupManager(element.Document, element);
        }

        /// <summary>
        /// What a define is known by among the elements: the name of the type it is made from.
        /// </summary>
        public static string GetMetaData(this ComponentDefine componentDefine)
        {
            return componentDefine.Name;
        }
    }

    /// <summary>
    /// The IFC group values (ID_PARAM_IFC_*) of a document's elements, kept as their text parameters.
    /// </summary>
    public class GroupManager
    {
        private readonly IDocument document;
        private readonly IElement element;

        public GroupManager(IDocument document, IElement element)
        {
            this.document = document;
            this.element = element;
        }

        /// <summary>
        /// The value of the element (or type); null when it has none.
        /// </summary>
        public string GetValue(IElement owner, string name)
        {
            var parameter = owner == null ? null : owner.LookupParameter(name);
            return parameter == null ? null : parameter.AsString();
        }

        /// <summary>
        /// The value of the type a define is known by (its metadata), or of the manager's own element
        /// when fromType is false.
        /// </summary>
        public string GetValue(string metaData, string name, bool fromType)
        {
            var owner = fromType
                ? document.GetAllElements().FirstOrDefault(e => e is IElementType && e.Name == metaData)
                : element;
            return GetValue(owner, name);
        }
    }
}
