/*
 * Sets surface transparency on the elements currently selected in the active Revit document. The
 * confirm command walks the selection inside one transaction group. For each element it finds or
 * creates the matching project object, then, in the element's own transaction, applies a view
 * override and stores the value as an integer parameter on that object. Initialize must supply the
 * UIApplication before the confirm command runs. Setting DialogResult to true is what lets the
 * hosting view close.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BIM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.RvtWrappers;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.SetTransparency
{
    using App = BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands.App;

    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class SetTransparencyViewModel : NotificationObject
    {
        /// <summary>
        /// Null until Initialize is called; the confirm command reads the active document through
        /// it.
        /// </summary>
        private UIApplication _app;
        
        private bool? _dialogResult;
        private int _transparency;
        private ICommand confirmCommand;
        private ICommand selectComponentCommand;

        public bool? DialogResult
        {
            get
            {
                return this._dialogResult;
            }
            set
            {
                this._dialogResult = value;
                RaisePropertyChanged(() => this.DialogResult);
            }
        }
        /// <summary>
        /// Not range-checked here; the value goes unchanged into the surface override and the
        /// stored parameter.
        /// </summary>
        public int Transparency
        {
            get
            {
                return this._transparency;
            }
            set
            {
                this._transparency = value;
                RaisePropertyChanged(() => this.Transparency);
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return this.confirmCommand;
            }
            private set
            {
                this.confirmCommand = value;
            }
        }

        public ICommand SelectComponentCommand
        {
            get
            {
                return this.selectComponentCommand;
            }
            private set
            {
                this.selectComponentCommand = value;
            }
        }

        private void ExecuteConfirmCommand()
        {
            Selection sel = _app.ActiveUIDocument.Selection;

            // The group collects one transaction per element so that, once assimilated, they form
            // a single undo step.
            TransactionGroup tg = new TransactionGroup(_app.ActiveUIDocument.Document);
            tg.Start("Установить прозрачность");
            try
            {
                foreach (ElementId elemId in sel.GetElementIds())
                {
                    
                    Element e = _app.ActiveUIDocument.Document.GetElement(elemId);

                    RvtElement _RvtModelObj = null;

                    try
                    {
                        // An existing project object for the element's UniqueId is reused instead
                        // of creating a new one on each run.
                        _RvtModelObj = Context.Instance.CurrentProject.GetObject_ByUniqueId_Safe(e.UniqueId, BIM.DocumentCategory.DocumentCategory_ModelElement) as RvtElement;
                        if (_RvtModelObj == null)
                        {
                            // The lambda fills the new object's grouping and level parameters from
                            // the element's own values.
                            _RvtModelObj = e.Category.CreateObject_RacModelObject<RvtElement>("", "", Context.Instance.CurrentProject, p =>
                                {
                                    var prm = e.LookupParameter("ADSK_Группирование");
                                    var level = e.LookupParameter("ADSK_Имя уровня");
                                    // Example: an element of category "Ограждение системы" gets
                                    // grouping "Конструкции" whatever its own value; one with
                                    // grouping "Конструкция" and level "Сальники" gets "Сальники";
                                    // any other copies its own grouping, or an empty string when
                                    // that parameter is missing or unset.
                                    if (e.Category.Name == "Ограждение системы")
                                    {
                                        p.AddParameter("ADSK_Группирование", BIM.ParameterType.ParameterType_Text_Single, "Конструкции");
                                    }
                                    else if (prm != null && prm.HasValue && prm.AsString() == "Конструкция" && level != null && level.HasValue && level.AsString() == "Сальники")
                                    {
                                        p.AddParameter("ADSK_Группирование", BIM.ParameterType.ParameterType_Text_Single, "Сальники");
                                    }
                                    else
                                    {
                                        p.AddParameter("ADSK_Группирование", BIM.ParameterType.ParameterType_Text_Single,
                                            prm == null || !prm.HasValue ? string.Empty : prm.AsString());
                                    }
                                    p.AddParameter("ADSK_Имя уровня", BIM.ParameterType.ParameterType_Text_Single,
                            level == null || !level.HasValue ? string.Empty : level.AsString());
                                });
                        }
                    }
                    catch
                    { }

                    // This returns from the whole method, not just the loop: the group is rolled
                    // back, later elements are skipped and DialogResult stays unset.
                    if (_RvtModelObj == null)
                    {
                        tg.RollBack();
                        return;
                    }


                    // Each element gets its own transaction, so a failure rolls back only that
                    // element's override and parameter while the loop goes on.
                    Transaction t = new Transaction(_app.ActiveUIDocument.Document, "Установить прозрачность");
                    t.Start();
                    try
                    {
                        OverrideGraphicSettings ogs = new OverrideGraphicSettings();
                        ogs.SetSurfaceTransparency(Transparency);
                        _app.ActiveUIDocument.Document.ActiveView.SetElementOverrides(e.Id, ogs);

                        RvtParameter rp = _RvtModelObj.AddParameter("COMPANY_TRANSPARENCY", BIM.ParameterType.ParameterType_Integer, Transparency);
                        rp.Save();

                        t.Commit();
                    }
                    catch
                    {
                        t.RollBack();

                    }
                }

                tg.Assimilate();
            }
            catch
            {
                // A failure outside the per-element transactions, such as while reading the
                // selection, discards every change made so far.
                tg.RollBack();
            }

            // Reached after both assimilation and the outer rollback, so the dialog closes with
            // true either way; only the early return above skips it.
            DialogResult = true;

        }

        /// <summary>
        /// Opens a separate modal transparency dialog seeded with this model's current value; its
        /// result is not used further.
        /// </summary>
        private void ExecuteSelectComponentCommand()
        {
            SetTransparencyView view = new SetTransparencyView { ViewModel = new SetTransparencyViewModel() };
            view.ViewModel.Transparency = Transparency;

            // The new view's own view model gets the same UIApplication, which its confirm command
            // needs.
            view.ViewModel.Initialize(_app);

            Common.BimWindowBase.EnsureLocation(view, App.MainWindow);
            if (view.ShowDialog() == false)
            {
                return;
            }
        }

        public void Initialize(UIApplication app)
        {
            _app = app;
        }

        /// <summary>
        /// Commands are created once here and never replaced, since their setters are private.
        /// </summary>
        public SetTransparencyViewModel()
        {
            ConfirmCommand = new DelegateCommand(ExecuteConfirmCommand);
            SelectComponentCommand = new DelegateCommand(ExecuteSelectComponentCommand);
        }
    }
}
