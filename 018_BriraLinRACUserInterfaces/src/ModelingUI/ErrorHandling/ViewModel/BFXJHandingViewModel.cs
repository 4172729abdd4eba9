/*
 * Drives the handling dialog through three Prism commands. Each command receives the
 * BFXJHandingView as its parameter, reads the selected rows of one of the view's two grids, and
 * passes them to the shared BFXJHandingEnum object. That object performs the delete or repair and
 * returns a MessageBoxResult. BFXJHandingEnum.CheckType picks the grid, and only an OK result
 * clears that grid's selection and closes the window. The commands' enabled state is also read
 * from BFXJHandingEnum each time they are re-queried.
 */
using BriraLin.RAC.UserInterfaces.ModelingUI.ErrorHandling.View;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using System.Windows;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ErrorHandling.ViewModel
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BFXJHandingViewModel : NotificationObject
    {
        /// <summary>
        /// Single instance shared by all three commands and their predicates; replacing it changes
        /// the data every command works on.
        /// </summary>
        public BFXJHanding BFXJHandingEnum = new BFXJHanding();

        public BFXJHandingViewModel()
        {
            DeleteCommond = new DelegateCommand<BFXJHandingView>(x =>
            {
                DeleteElement(x);
            }, y =>
            {
                // Enabled only when a report path is set and at least one element is queued; for
                // example, an empty AllDeleteElements list disables delete even when a path is
                // set.
                return !String.IsNullOrEmpty(BFXJHandingEnum.ReportPath) && BFXJHandingEnum.AllDeleteElements.Count > 0;
            });

            DeleteIntersectsCommond = new DelegateCommand<BFXJHandingView>(x =>
            {
                DeleteIntersectElements(x);
            }, y =>
            {
                return BFXJHandingEnum.IsDeleteIntersectElementsEnabled;
            });

            // No predicate is given, so Prism treats this command as always executable.
            RepairByUserCommond = new DelegateCommand<BFXJHandingView>(x =>
            {
                RepairElementByUser(x);
            });
        }

        public void DeleteElement(BFXJHandingView x)
        {
            // A null view skips the whole action, and nothing is cleared or closed.
            MessageBoxResult result = MessageBoxResult.None;
            if (x != null)
            {
                // LayerCheck reads the unused-layer grid; every other CheckType reads the
                // intersect grid.
                if (BFXJHandingEnum.CheckType == CheckType.LayerCheck)
                    result = BFXJHandingEnum.DeleteErrorElement(x.illusionGridUnusefulLayer.SelectedRows);
                else
                    result = BFXJHandingEnum.DeleteErrorElement(x.illusionGridIntersect.SelectedRows);
                // Any result other than OK, such as Cancel, leaves the selection and the window
                // open.
                if (result == MessageBoxResult.OK)
                {
                    if (BFXJHandingEnum.CheckType == CheckType.LayerCheck)
                        x.illusionGridUnusefulLayer.ClearSelectedRows();
                    else
                        x.illusionGridIntersect.ClearSelectedRows();
                    x.Close();
                }
            }
        }

        /// <summary>
        /// Uses the same grid choice, DeleteErrorElement call and OK handling as DeleteElement;
        /// only the invoking command and its predicate differ.
        /// </summary>
        public void DeleteIntersectElements(BFXJHandingView x)
        {
            MessageBoxResult result = MessageBoxResult.None;
            if (x != null)
            {
                if (BFXJHandingEnum.CheckType == CheckType.LayerCheck)
                    result = BFXJHandingEnum.DeleteErrorElement(x.illusionGridUnusefulLayer.SelectedRows);
                else
                    result = BFXJHandingEnum.DeleteErrorElement(x.illusionGridIntersect.SelectedRows);
                if (result == MessageBoxResult.OK)
                {
                    if (BFXJHandingEnum.CheckType == CheckType.LayerCheck)
                        x.illusionGridUnusefulLayer.ClearSelectedRows();
                    else
                        x.illusionGridIntersect.ClearSelectedRows();
                    x.Close();
                }
            }
        }

        public void RepairElementByUser(BFXJHandingView x)
        {
            MessageBoxResult result = MessageBoxResult.None;
            if (x != null)
            {
                // Same grid choice as the delete methods, but the rows go to RepairElemntByUser
                // instead.
                if (BFXJHandingEnum.CheckType == CheckType.LayerCheck)
                    result = BFXJHandingEnum.RepairElemntByUser(x.illusionGridUnusefulLayer.SelectedRows);
                else
                    result = BFXJHandingEnum.RepairElemntByUser(x.illusionGridIntersect.SelectedRows);
                if (result == MessageBoxResult.OK)
                {
                    if (BFXJHandingEnum.CheckType == CheckType.LayerCheck)
                        x.illusionGridUnusefulLayer.ClearSelectedRows();
                    else
                        x.illusionGridIntersect.ClearSelectedRows();
                    x.Close();
                }
            }
        }





        public DelegateCommand<BFXJHandingView> DeleteCommond { get; private set;  }
        public DelegateCommand<BFXJHandingView> DeleteIntersectsCommond { get; private set; }

        public DelegateCommand<BFXJHandingView> RepairByUserCommond { get; private set; }

    }
}
