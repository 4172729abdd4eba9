/*
 * Builds checkable family-rename rows from the elements of one Revit document, and moves an
 * element type to another family. GetAllItems, GetItemsByReferences and GetItemsByIds gather
 * elements in different ways and hand them to CreateItems. GetItems groups model instances itself.
 * Both builders split a "filter, name" label at its commas. ChangeFamily renames a type's family
 * and then calls SetType.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Autodesk.Revit.DB;
using System.Linq;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Views
{
    internal class FamilyRenameTest
    {
        /// <summary>
        /// Every collector, lookup and OwnerIdTo check in this class runs against this document,
        /// which is set once in the constructor.
        /// </summary>
        private readonly Document _document;
        
        public FamilyRenameTest(Document updoc)
        {
            _document = updoc;
        }

        /// <summary>
        /// Gives "FamilyName, Name" for an ElementType and the same for a FamilyInstance's Symbol.
        /// Any other element gives the name of its runtime .NET type.
        /// </summary>
        private string GetElementDescription(Element element)
        {
            if (element is ElementType)
            {
                var ft = (ElementType)element;

                return ft.FamilyName + ", " + ft.Name;
            }
            if (element is FamilyInstance)
            {
                var fi = (FamilyInstance)element;
                return fi.Symbol.FamilyName + ", " + fi.Symbol.Name;
            }
            return element.GetType().Name;
        }

        /// <summary>
        /// Возвращает идентификаторы категорий элементов модели.
        /// </summary>
        private ICollection<ElementId> GetCategoryIds()
        {
            // Yields one category id per element with no de-duplication, so a category with ten
            // elements appears ten times.
            var query = from e in GetCollector().ToElements() select e.Category.Id;
            return query.ToList();
        }

        private ICollection<ElementId> GetElementTypeIds()
        {
            // Ids of every ElementType in the document.
            var fec = new FilteredElementCollector(_document);
            fec.OfClass(typeof(ElementType));
            return fec.ToElementIds().ToList();
        }

        private FilteredElementCollector GetCollector(ICollection<ElementId> filtered = null)
        {
            var fec = new FilteredElementCollector(_document);
            return filtered != null ? fec.Excluding(filtered) : fec;
        }

        public IDictionary<ElementId, ElementType> GetElementTypes()
        {
            // Only ElementTypes are collected, and invalid ones are skipped.
            var query = from e in GetCollector().WhereElementIsElementType().ToElements()
                        where
                            e.IsValidObject
                            && e is ElementType
                        select (e as ElementType);

            return query.ToDictionary(k => k.Id);
        }

        public string GetFamilyName(Element instance)
        {
            if (instance is FamilyInstance)
            {
                return (instance as FamilyInstance).Symbol.FamilyName;
            }

            // A null instance, or one that is neither a type nor an instance, gives an empty
            // string because both is checks fail.
            return instance is ElementType ? (instance as ElementType).FamilyName : "";
        }

        public ElementId ChangeFamily(ElementType type, ElementType sourceType, string sourceFamilyName)
        {
            // Stays InvalidElementId unless the family change below runs. In that case GetElement
            // finds nothing and the type rename is skipped.
            var id = ElementId.InvalidElementId;

            var familyNameOld = type.FamilyName;

            // A type whose family already carries sourceFamilyName is first given a fresh GUID
            // family name. This happens before the comparison with sourceType's family.
            if (type.FamilyName == sourceFamilyName)
            {
                type.SetFamilyName(Guid.NewGuid().ToString());
            }

            if (type.FamilyName != sourceType.FamilyName)
            {
                id = type.SetFamilyName(sourceType.FamilyName);
            }

            var etReset = type.Document.GetElement(id) as ElementType;

            // When the rename returned an element, that type is used from here on and its name
            // gets the old family as a prefix: family "Door A" with type "900" becomes "Door
            // A_900".
            if (etReset != null)
            {
                type = etReset;
                type.Name = familyNameOld + "_" + type.Name;
            }

            // Any TargetSymbols entry for the current family name stops the change and returns
            // InvalidElementId. Otherwise the caller gets SetType's result.
            if (sourceType.TargetSymbols(type.FamilyName).Count != 0)
            {
                return ElementId.InvalidElementId;
            }

            return type.SetType(sourceType);
        }

        private ICollection<ElementId> GetElementIds(IEnumerable<ModelInstance> instances)
        {
            // Returns one id per instance, in input order; each Converted object is cast to
            // Element.
            return instances.Select(instance => (instance.Converted as Element).Id).ToList();
        }

        private IEnumerable<FamilyItemViewModel> CreateItems(IList<Element> elements, RenameMode mode)
        {
            // Drops null and invalid elements, so references or ids that did not resolve fall out
            // here.
            var data =
                from element in elements
                where null != element && element.IsValidObject
                select element;

            // Elements whose type id OwnerIdTo finds are grouped by that type id. The first
            // element names the group, through GetAdvancedFamilyNameComplex when it is an
            // ElementType and through its Name otherwise.
            var query = from typeGroup
                        in from element in data
                           where null != element.GetTypeId().OwnerIdTo(_document)
                           group element by element.GetTypeId()
                        let first = typeGroup.First()
                        select new
                        {
                            instances = typeGroup.ToList(),
                            elementName = first is ElementType ? (first as ElementType).GetAdvancedFamilyNameComplex(mode) : first.Name
                        };

            // Elements that OwnerIdTo does not place are grouped by the integer value of their
            // type id. They are named from a FamilyInstance's Symbol or by runtime type name. Only
            // this part is materialized with ToList.
            var elementsFamilies =
                (from grp in (from element in data
                              where null == element.GetTypeId().OwnerIdTo(_document)
                              group element by element.GetTypeId().IntegerValue)
                 let first = grp.First()
                 select new
                 {
                     instances = grp.ToList(),
                     elementName = first is FamilyInstance && first.IsValidObject
                                    ? (first as FamilyInstance).Symbol.GetAdvancedFamilyNameComplex(mode)
                                    : first.GetType().Name
                 }).ToList();

            // "Doors, Single" gives FilterNames ["Doors"] and Name "Single"; "Wall" gives Name
            // "Wall" and no filter names. Only the second segment is kept, so "A, B, C" gives "B".
            // The result is lazy and builds new rows on each enumeration.
            return
                from typeRow in query.Concat(elementsFamilies)
                let elementName = typeRow.elementName
                let filterName = elementName.Split(',')[0].Trim()
                let name = elementName.Split(',').Length < 2 ? "" : elementName.Split(',')[1].Trim()
                let instancesIds = typeRow.instances.ToList()
                select new FamilyItemContainerViewModel
                {
                    Name = name.Length > 0 ? string.Format(name) : string.Format(filterName),
                    Value = typeRow.instances.Count,
                    InstancesElementIds = instancesIds,
                    FilterNames = name.Length > 0 ? new[] { filterName } : new string[] { },
                    IsChecked = true
                };
        }

        public IEnumerable<FamilyItemViewModel> GetAllItems()
        {
            // The OR of both ElementIsElementTypeFilter senses matches every element, types and
            // non-types alike.
            return CreateItems(new FilteredElementCollector(_document).WherePasses(new LogicalOrFilter(new ElementIsElementTypeFilter(false), new ElementIsElementTypeFilter(true))).ToElements(), RenameMode.SimpleA);
        }

        public IEnumerable<FamilyItemViewModel> GetItems(IList<ModelInstance> instances)
        {
            // Keeps valid converted elements which, re-read through ToElement, are FamilyInstances
            // with a valid Symbol.
            var familyInstances = (from instance in instances
                                   let element = instance.Converted as Element
                                   where null != element && element.IsValidObject
                                   select element.Id.ToElement(_document))
                                  .OfType<FamilyInstance>()
                                  .Where(instance => instance.Symbol != null && instance.Symbol.IsValidObject)
                                  .ToList();

            // Builds one row per family name, labelled with the category name and then the family
            // name.
            var query = from instance in familyInstances
                        group instance by instance.Symbol.FamilyName into grp
                        let element = grp.First()
                        select new
                        {
                            instances = grp.Cast<Element>().ToList(),
                            elementName = element.Symbol.Category.Name + ", " + element.Symbol.FamilyName
                        };

            // Builds one row per symbol id, so each instance counts twice: three instances across
            // T1 (2) and T2 (1) give rows for the family (3), T1 (2) and T2 (1).
            var elementsFamilies =
                (from instance in familyInstances
                 group instance by instance.Symbol.Id.IntegerValue into grp
                 let element = grp.First()
                 select new
                 {
                     instances = grp.Cast<Element>().ToList(),
                     elementName = element.Symbol.Category.Name
                        + ", " + element.Symbol.Name
                 }).ToList();

            var concat = query.Concat(elementsFamilies);

            return
                from typeRow in concat
                let elementName = typeRow.elementName
                let filterName = elementName.Split(',')[0].Trim()
                let name = elementName.Split(',').Length < 2 ? "" : elementName.Split(',')[1].Trim()
                let instancesIds = typeRow.instances
                select new FamilyItemContainerViewModel
                {
                    // Unlike CreateItems, the name is used even when empty, and the filter name is
                    // always set.
                    Name = string.Format(name),
                    Value = typeRow.instances.Count,
                    InstancesElementIds = instancesIds,
                    FilterNames = new[] { filterName },
                    IsChecked = true
                };
        }

        public IEnumerable<FamilyItemViewModel> GetItemsByReferences(IList<Reference> boundaries)
        {
            // Each reference is resolved with GetElement before the shared row builder runs.
            return CreateItems(boundaries.Select(reference => _document.GetElement(reference)).ToList(), RenameMode.SimpleA);
        }

        public IEnumerable<FamilyItemViewModel> GetItemsByIds(ICollection<ElementId> ids)
        {
            return CreateItems(ids.Select(x => _document.GetElement(x) as Element).ToList(), RenameMode.SimpleA);
        }
    }
}
