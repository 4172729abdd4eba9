/*
 * Holds the shared state and helpers for model-improve commands. Subclasses supply the transaction
 * name and the intersecting component types and categories, and implement ComponentImprove, which
 * reports progress through a callback. The helpers read RvtDocument and ActiveView, so these must
 * be set before they run. Cancel only sets IsCancel, which running work can check.
 */
namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands {
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using BriraLin.Framework;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ModelImprove.ViewModels;

    public abstract partial class ModelImproveBaseCommand : BaseCommand {
        protected Document RvtDocument;
        protected View ActiveView;
        protected ModelImproveViewModel ViewModel;
        protected abstract string TransactionName { get; }
        protected abstract IList<ComponentType> IntersectsComponentTypes { get; }
        protected abstract IList<BuiltInCategory> IntersectsCategories { get; }
        protected bool IsCancel = false;
        /// <summary>
        /// 构件完善
        /// </summary>
        /// <param name="progress">进度回调</param>
        public abstract void ComponentImprove(System.Action<int, int, string> progress);
        /// <summary>
        /// 获取相交构件
        /// </summary>
        protected IList<Element> GetIntersectComponent(Outline bbox, bool replace = false) {
            // With no component types configured, the method returns null, not an empty list.
            if (this.IntersectsComponentTypes != null) {
                var filter = new BoundingBoxIntersectsFilter(bbox);
                var collection = new ElementMulticlassFilter(this.IntersectsComponentTypes.Select(c => c.Key()).ToList());
                var list = new FilteredElementCollector(this.RvtDocument).WherePasses(filter).WherePasses(collection).Cast<Element>().Select(a => a.ToComponent()).ToList();
                // Without replace, the host elements found in the box are returned after a round
                // trip through their component form.
                if (!replace) {
                    return list.Select(a => a.ToElement(this.RvtDocument)).ToList();
                }
                // Link instances whose document is null are skipped.
                var linkDocuments = this.RvtDocument.AsEnumerable<RevitLinkInstance>().Select(a => a.GetLinkDocument()).Where(a => !a.IsNull()).ToArray<Document>();
                if (!linkDocuments.Any() || !list.Any()) {
                    return list.Select(a => a.ToElement(this.RvtDocument)).ToList();
                }
                // The first host member is the reference for matching linked members.
                var first = list.First<Component>();
                foreach (var linkDocument in linkDocuments) {
                    // Each linked candidate's Code is rewritten with Then(first) before it is
                    // compared with IsSameComponent, so the candidate is changed even when it does
                    // not match.
                    var cl = new FilteredElementCollector(linkDocument).WherePasses(filter).WherePasses(collection).Cast<Element>().Select(a => a.ToComponent()).ToList().WhereIfNoEmpty(delegate(Component com) {
                        com.Code = com.Code.Then(first);
                        return first.IsSameComponent(com);
                    }, null);
                    // The first linked document with any match wins, and its elements are returned
                    // resolved against that linked document.
                    if (cl.Any<Component>()) {
                        return cl.Select(a => a.ToElement(linkDocument)).ToList();
                    }
                }
                // If no linked document matches, the host elements are returned instead.
                return list.Select(a => a.ToElement(this.RvtDocument)).ToList();
            }
            return null;
        }
        /// <summary>
        /// 设置失败处理选项
        /// </summary>
        protected void SetFailureHandlingOptions(Transaction tran, IFailuresPreprocessor processor) {
            var failureHandlingOptions = tran.GetFailureHandlingOptions();
            failureHandlingOptions.SetFailuresPreprocessor(processor);
            // Failure messages are set to be cleared after a rollback.
            failureHandlingOptions.SetClearAfterRollback(true);
            tran.SetFailureHandlingOptions(failureHandlingOptions);
        }
        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel() {
            this.IsCancel = true;
        }
    }
}
