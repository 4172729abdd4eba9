/*
 * Handles a Revit external event by filling the first OperateCollection with a list of category
 * names. Execute stops early when ShowCustomObject returns true. Otherwise UpdateOperateCollection
 * gathers elements and categories into a ShowHideInfo for the active view and hands the result to
 * it. OperateCollections starts empty, so it must hold at least one collection before the update
 * path runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Models.ExtensionsEvent;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Helper;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models;
using BriraLin.RvtWrapper.Core.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels;
using Document = Autodesk.Revit.DB.Document;
using Transaction = Autodesk.Revit.DB.Transaction;
using TransactionStatus = Autodesk.Revit.DB.TransactionStatus;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ExternalEvents
{
    public partial class ComponentShowEvent : IExternalEventHandler
    {
        /// <summary>
        /// Only the first entry is written by UpdateOperateCollection; First throws on an empty
        /// list.
        /// </summary>
        public IList<OperateCollection> OperateCollections { get; private set; } 

        public ComponentShowEvent()
        {
            OperateCollections = new List<OperateCollection>();  
        }
 
        public void Execute(UIApplication app)
        {
            // A true result means the request was handled elsewhere and the collection is left
            // unchanged.
            if (ShowCustomObject(app)) return;
            UpdateOperateCollection(app);
        }

        public string GetName()
        {
            return "BriraLin组件显示命令外部事件处理程序";
        }

        private void UpdateOperateCollection(UIApplication app)
        {
            var doc = app.ActiveUIDocument.Document;

            var views = doc.GetCurrentOpenedViews().ToList();

            var eIds = app.ActiveUIDocument.Selection.GetElementIds();

            var shannel = new ShowHideInfo(doc, doc.ActiveView);

            // With a single open view, only the current selection is classified, and a null flag
            // lets ShowHideInfo check each element's status in the active view.
            if (views.Count == 1)
            {
                shannel.AddElements(eIds, null);
            }
            else
            {
                // With several open views, the category taken from the active view is checked in
                // every open view, and all of that view's elements in it are added with the same
                // hidden flag.
                var c = app.ActiveUIDocument.ActiveView.GetElementsCategory();

                using (var transaction = new Transaction(doc, "获取类别"))
                {
                    // The queries run inside a transaction that is always rolled back, so any
                    // model changes made while reading the views are discarded.
                    var status = transaction.Start();

                    if (status == TransactionStatus.Started)
                    {
                        transaction.SetUIManagerFailureHandlingOption(true);

                        foreach (var view in views)
                        {
                            var IsHidden = view.IsInTheViewHidden(c).ToHidden();

                            shannel.AddCategory(c, IsHidden);

                            shannel.AddElements(view.GetElementsByCategory(c), IsHidden);
                        }

                        transaction.SetUIFailureProcessingOption(TransactionFailureOption.CommitTransaction);

                        transaction.RollBack();

                        transaction.Dispose();
                    }
                }
            }

            // Throws InvalidOperationException if OperateCollections is empty.
            shannel.FillOperateCollection(OperateCollections.First());
        }      
    }
}
