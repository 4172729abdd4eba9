/*
 * Revit selection filter that accepts family instances by component type, optionally narrowed to
 * particular construct types. Each constructor fills only one of two rule sets. One is a list of
 * accepted component types; the other is a map from component type to the construct types accepted
 * by code. AllowElement and AllowReference apply the same test and return false on any exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using BriraLin.RAC.UserInterfaces.Helpers;
using BIMC = BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;


namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    #region ## Class : ComponentsSelectionFilter
    /// <summary>
    /// Selection filter of family instances by component type
    /// </summary>
    public class ComponentsSelectionFilter : ISelectionFilter
    {

        /// <summary>
        /// Set by the first two constructors; null when the dictionary constructor is used.
        /// </summary>
        private readonly IList<ComponentType> _componentTypes;
        /// <summary>
        /// Set only by the dictionary constructor. Each value lists the construct types whose Code
        /// is accepted for that component type.
        /// </summary>
        private readonly IDictionary<ComponentType, IList<BriraLin.RAC.Core.DB.Component.ConstructType>> _componentExpectedConstructTypes;

      #region ## Method : ComponentsSelectionFilter
      public ComponentsSelectionFilter(ComponentType componentType)
      {
        _componentTypes = new List<ComponentType>() { componentType };
      }
      public ComponentsSelectionFilter(IList<ComponentType> componentTypes)
      {
        _componentTypes = componentTypes;
      }
      
      public ComponentsSelectionFilter(IDictionary<ComponentType, IList<BriraLin.RAC.Core.DB.Component.ConstructType>> componentExpectedConstructTypes)
      {
        _componentExpectedConstructTypes = componentExpectedConstructTypes;
      }
      #endregion

      #region ## Method : AllowElement
      /// <summary>
      /// 指示此过滤器是否允许用户选择指定的对象的类型。
      /// </summary>
      /// <param name="elem"> To filter by FamilyInstance </param>
      /// <returns>如果用户可以选择指定的对象，则为 true；否则为 false</returns>
      public bool AllowElement(Element elem)
      {
        try
        {
          FamilyInstance fi = elem as FamilyInstance;
          ComponentType currentComponentType = EntityHelper.GetComponentType(fi);
          if (_componentTypes != null && _componentTypes.Contains(currentComponentType))
          {
            return true;
          }
          else if (_componentExpectedConstructTypes != null && _componentExpectedConstructTypes.ContainsKey(currentComponentType))
          {
            // The code is read from the parameter named by AicsRequestContext, and a null string
            // becomes empty. A missing parameter makes AsString throw into the catch, which
            // rejects the element.
            string currentConstructtypeCode = fi.get_Parameter(AicsRequestContext.Instance.PropertyNameConstructTypeCode).AsString() ?? string.Empty;
            // Example: a map entry for a component type lists codes "B1" and "B2". An element of
            // that type with code "B2" is accepted, while code "B3" or no value is rejected unless
            // a listed Code is empty.
            return _componentExpectedConstructTypes[currentComponentType].Any((exceptedConstructtype) => exceptedConstructtype.Code == currentConstructtypeCode);
          }
          return false;
        }
        catch
        { }
        return false;
      }
      #endregion

      #region ## Method : AllowReference
      /// <summary>
      /// 指示此过滤器是否允许用户选择指定的对象的类型。
      /// </summary>
      /// <param name="refer"> To filter by FamilyInstance </param>
      /// <returns>如果用户可以选择指定的对象，则为 true；否则为 false</returns>
      public bool AllowReference(Reference refer, XYZ xyz)
      {
        try
        {
          
          // The element is resolved through ProjectContext.CurrentUIDocument, so that document
          // must be set while selection runs. If it is not set, the lookup fails into the catch
          // and the method returns false.
          Element elem = ProjectContext.CurrentUIDocument.Document.GetElement(refer.ElementId);
          FamilyInstance fi = elem as FamilyInstance;
          ComponentType currentComponentType = EntityHelper.GetComponentType(fi);
          // Same test as AllowElement; any change to the rules in one method needs the matching
          // change in the other.
          if (_componentTypes != null && _componentTypes.Contains(currentComponentType))
          {
            return true;
          }
          else if (_componentExpectedConstructTypes != null && _componentExpectedConstructTypes.ContainsKey(currentComponentType))
          {
            string currentConstructtypeCode = fi.get_Parameter(AicsRequestContext.Instance.PropertyNameConstructTypeCode).AsString() ?? string.Empty;
            return _componentExpectedConstructTypes[currentComponentType].Any((exceptedConstructtype) => exceptedConstructtype.Code == currentConstructtypeCode);
          }
          return false;
        }
        catch
        {

        }
        return false;
      }
      #endregion
      
    }
    #endregion
}
