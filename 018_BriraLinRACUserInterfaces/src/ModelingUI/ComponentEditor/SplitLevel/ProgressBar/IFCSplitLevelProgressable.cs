/*
 * Splits the beams of the active document as a progress-reporting job created through MEF. DoWork
 * walks the document's beams inside one transaction. It splits each family instance whose named
 * parameter is not empty and reports progress for each split. Afterwards it queues a final total
 * report and the WorkCompleted call on the WPF dispatcher. Initialize must run before DoWork,
 * because the document is reached through the stored UI application.
 */
using System;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI;
using System.ComponentModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.BatchSplit.Extensions;
using System.Windows;
using System.Windows.Threading;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.ProgressBar
{
    /// <summary>
    /// NonShared makes the container build a new instance for each import, so cancel state and
    /// handlers are not shared between runs.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class IFCSplitLevelProgressable : IProgressable
    {
        private ICreationApplication _creationApplication;

        private IUIApplication _uiApplication;

        /// <summary>
        /// Filled by the container on import and passed to each beam split.
        /// </summary>
        [Import]
        public ICreationApplication CreationApplication
        {
            get
            {
                return _creationApplication;
            }
            set
            {
                _creationApplication = value;
            }
        }

        public void Initialize(IUIApplication uiApplication)
        {
            _uiApplication = uiApplication;
        }

        private EventHandler<ProgressChangedEventArgs> _progressChangedEvent;

        public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent
        {
            add
            {
                _progressChangedEvent += value;
            }
            remove
            {
                _progressChangedEvent -= value;
            }
        }

        public void Cancel()
        {
            IsCanceled = true;
        }

        public bool IsCanceled { get; private set; }

        /// <summary>
        /// Example: with three beam family instances where only the second has a value, one
        /// progress report carries 1 and the final report says 3. The count grows for every
        /// instance visited, not only for the split ones.
        /// </summary>
        public void DoWork()
        {
            var count = 0;

            this.ExecuteTransaction(() =>
            {
                foreach (var e in _uiApplication.ActiveUIDocument.Document.GetElements().Beams())
                {
                    var beam = e as IFamilyInstance;

                    if (beam == null)
                        continue;

                    if (beam.GetParameterValueByName("相界线") != string.Empty)
                    {
                        beam.DoSplit(CreationApplication, _uiApplication);
                        
                        _progressChangedEvent(
                            this,
                            new ProgressChangedEventArgs(count, "开始处理 " + count + " 个构件！")
                        );
                    }

                    count++;
                }
            },
                (a) =>
                {
                    // Commits the transaction passed to this callback.
                    a.Commit();
                });

           this.ExecuteOnUIThread(() =>
               {
                   this._progressChangedEvent(this, new ProgressChangedEventArgs(count, "总共处理 " + count + " 个构件！"));
                   if (this.WorkCompleted != null) this.WorkCompleted();
               });
        }

        /// <summary>
        /// BeginInvoke only queues the action, so DoWork can return before the final report and
        /// WorkCompleted run.
        /// </summary>
        private void ExecuteOnUIThread(Action a)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, a);
        }

        public Action WorkCompleted { get; private set; }

        private ITransaction NewTransaction()
        {
            return this._uiApplication.ActiveUIDocument.Document.NewTransaction();
        }
    }
}
