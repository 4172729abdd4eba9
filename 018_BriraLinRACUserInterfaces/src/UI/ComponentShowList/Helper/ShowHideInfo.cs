/*
 * Sorts element ids and categories into show and hide lists for one view, then writes category
 * names into an OperateCollection. When a caller passes null for the hidden flag, each element or
 * category is looked up in the view to decide its list. HiddenCategories is keyed by integer
 * category id and starts as the view's hidden categories. It gains the categories of every shown
 * element and every shown category the first time FillOperateCollection runs. Later additions do
 * not reach HiddenCategories after that first fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Views;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Models;
using BriraLin.RAC.UserInterfaces.Models.ExtensionsEvent;
using BriraLin.RvtWrapper.Core.DB;
using Document = Autodesk.Revit.DB.Document;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels;
using Microsoft.Practices.Prism.Events;


namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper
{
    // The project's own namespace BriraLin.RAC.UserInterfaces.ElementFilter hides the Revit type of that name here.
    using ElementFilter = Autodesk.Revit.DB.ElementFilter;
    using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
    public class ShowHideInfo
    {
        /// <summary>
        /// Set by FillHiddenCategories so the merge into HiddenCategories happens at most once per
        /// instance.
        /// </summary>
        private bool m_isHiddenCategoriesFilled;
        private readonly Document m_document;
        private readonly View m_view;

        public List<ElementId> ShowIds { get; private set; }

        public List<ElementId> HideIds { get; private set; }

        public List<Category> ShowCategories { get; private set; }

        public List<Category> HideCategories { get; private set; }

        public List<ElementFilter> ShowCategoryFilters { get; private set; }

        public IDictionary<int, Category> HiddenCategories { get; private set; }

        /// <summary>
        /// HiddenCategories is read from the view at construction, so it reflects the view's state
        /// at that moment.
        /// </summary>
        public ShowHideInfo(Document doc, View view)
        {
            HideIds = new List<ElementId>();
            ShowIds = new List<ElementId>();
            HideCategories = new List<Category>();
            ShowCategories = new List<Category>();
            ShowCategoryFilters = new List<ElementFilter>();

            m_document = doc;
            m_view = view;
            HiddenCategories = view.GetHiddenCategories();
        }

        public void AddElements(IEnumerable<ElementId> ids, bool? IsHidden)
        {
            if (IsHidden == true)
            {
                HideIds.AddRange(ids);
            }
            else if(IsHidden == false)
            {
                ShowIds.AddRange(ids);
            }
            else
            {
                // Null flag: an element goes to HideIds if the view reports it Hidden, and every
                // other id goes to ShowIds. For example, ids {1,2,3} with only 2 hidden gives
                // HideIds {2} and ShowIds {1,3}.
                var eles = m_document.GetElements(ids);
                var ms = from ele in eles where m_view.GetElementStatus(ele).Equals(ElementStatus.Hidden) select ele.Id;
                HideIds.AddRange(ms);
                ShowIds.AddRange(ids.Except(ms));
            }

            // Duplicates are removed after every call, so adding the same id twice keeps one
            // entry. An id can still appear in both lists if it was added with opposite flags.
            ShowIds = ShowIds.Distinct().ToList();
            HideIds = HideIds.Distinct().ToList();
        }

        public void AddElements(IEnumerable<Element> elements, bool? IsHidden)
        {
            // Skips null elements, elements whose runtime type name contains "AbstractPanel", and
            // ids whose value is -1, the invalid element id.
            AddElements(from ele in elements where ele != null && !ele.GetType().ToString().Contains("AbstractPanel") && ele.Id != null && ele.Id.IntegerValue != -1 select ele.Id, IsHidden);
        }

        public void AddElement(Element ele, bool? IsHidden)
        {
            if (ele != null && !ele.GetType().ToString().Contains("AbstractPanel") && ele.Id != null && ele.Id.IntegerValue != -1)
            {
                AddElements(new List<ElementId> { ele.Id }, IsHidden);
            }
        }

        public void AddCategory(Category cate, bool? IsHidden)
        {
            // Built-in categories have negative ids, so they are routed to the BuiltInCategory
            // overload, which looks the category up again in the document.
            if (cate.Id.IntegerValue < 0)
            {
                AddCategory((BuiltInCategory)cate.Id.IntegerValue, IsHidden);
                return;
            }

            if (IsHidden == true)
            {
                HideCategories.Add(cate);
            }
            else if (IsHidden == false)
            {
                ShowCategories.Add(cate);
            }
            else
            {
                // Null flag: the category is sorted by whether the view hides it.
                var status = m_view.GetCategoryHidden(cate.Id) ? ElementStatus.Hidden : ElementStatus.VisibilityBySettings;
                if (status == ElementStatus.Hidden)
                {
                    HideCategories.Add(cate);
                }
                else
                {
                    ShowCategories.Add(cate);
                }
            }

            ShowCategories = ShowCategories.Distinct().ToList();
            HideCategories = HideCategories.Distinct().ToList();
        }

        public void AddCategory(BuiltInCategory biCate, bool? IsHidden)
        {
            if (IsHidden == true)
            {
                HideCategories.Add(m_document.GetCategory(biCate));
            }
            else if (IsHidden == false)
            {
                ShowCategories.Add(m_document.GetCategory(biCate));
            }
            else
            {
                var status = m_view.GetCategoryHidden(biCate) ? ElementStatus.Hidden : ElementStatus.VisibilityBySettings;
                if (status == ElementStatus.Hidden)
                {
                    HideCategories.Add(m_document.GetCategory(biCate));
                }
                else
                {
                    ShowCategories.Add(m_document.GetCategory(biCate));
                }
            }

            ShowCategories = ShowCategories.Distinct().ToList();
            HideCategories = HideCategories.Distinct().ToList();
        }

        public void AddHiddenCategory(Category cate)
        {
            if (cate == null)
            {
                return;
            }

            if (cate.Id.IntegerValue < 0)
            {
                // Entries are keyed by integer id, so a category already present, including one
                // from the view's initial hidden set, is not added again.
                if (!HiddenCategories.ContainsKey(cate.Id.IntegerValue))
                {
                    HiddenCategories.Add(cate.Id.IntegerValue, cate);
                }
            }
            else
            {
                if (!HiddenCategories.ContainsKey(cate.Id.IntegerValue))
                {
                    HiddenCategories.Add(cate.Id.IntegerValue, cate);
                }
            }
        }

        private void FillHiddenCategories()
        {
            // Ids that no longer resolve to an element are skipped. Elements without a category
            // reach AddHiddenCategory with null and are ignored there.
            foreach (var ele in ShowIds)
            {
                var element = m_document.GetElement(ele);
                if (element != null)
                {
                    AddHiddenCategory(element.Category);
                }
            }

            foreach (var cat in ShowCategories)
            {
                AddHiddenCategory(cat);
            }

            m_isHiddenCategoriesFilled = true;
        }

        public void FillOperateCollection(OperateCollection collection)
        {
            // Only the first call merges the show lists into HiddenCategories; later calls reuse
            // the merged dictionary.
            if (!m_isHiddenCategoriesFilled)
            {
                FillHiddenCategories();
            }

            // Replaces OperateValue with the names of all entries in HiddenCategories, in the
            // dictionary's enumeration order.
            collection.OperateValue = (from c in HiddenCategories select c.Value.Name).ToList();
        }
    }
}
