/*
 * Splits the elements listed in a level-information view model along its floor line and reports
 * percentage progress. DoWork drops items whose family name is in the skip list or that intersect
 * any of the view model's model curves. It then splits each remaining element inside a nested
 * transaction while warning resolution is paused. Failures on single elements are swallowed and
 * counted, while any other failure rolls the outer transaction back. The finally block resumes
 * warnings and signals WorkCompleted.
 */
using System;
using System.ComponentModel;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.BatchSplit.Extensions;
using BriraLin.RvtWrapper.Core.UI;
using BriraLin.RvtWrapper.Core.Dynamo;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.Models;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.SplitLevel.ProgressBar
{
    public class SplitLevelProgressable : IProgressable
    {
        private LevelInforWindowViewModel _levelInforWindow;

        private EventHandler<ProgressChangedEventArgs> _progressChangedEvent;

        /// <summary>
        /// Display name of the element most recently taken for splitting.
        /// </summary>
        public string TypeName;

        /// <summary>
        /// Running count of split attempts, failed ones included; it is not reset between runs.
        /// </summary>
        public int Num;

        public SplitLevelProgressable(LevelInforWindowViewModel _levelInforWindow)
        {
            this._levelInforWindow = _levelInforWindow;
        }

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

        public void DoWork()
        {
            var count = 0;

            // The first callback does nothing; all work happens in the second one, which receives
            // the transaction.
            this.ExecuteTransaction(() =>
            {

            },
                (a) =>
                {
                 
                    // Leaves with a failure status message when the list is empty or every family
                    // name is skipped.
                    if (_levelInforWindow.ItemsSource.Where(o => !AppLevelSettingCache.SkipFamilyName.Contains(o.Element.GetFamilyName())).Count() < 1)
                    {
                        UIApplication.Application.CreationApplication.CreateCommitFailureStatusMessage("没有需要处理的构件！");
                        return;
                    }

                    try
                    {
                        var async = a.NestedTransaction("创建条目 Commit Transactions on Database");
                        // Paused here and resumed in the finally block, so warnings stay paused
                        // only while splitting.
                        a.PauseWarningResolution();

                        // The query is deferred. Each loop pass appends a filter with its own
                        // curve, and both Count and the foreach below rerun the whole chain.
                        var targetElements = _levelInforWindow.ItemsSource.Where(o => !AppLevelSettingCache.SkipFamilyName.Contains(o.Element.GetFamilyName()));
                        foreach (var modelCurve in _levelInforWindow.ModelCurves)
                        {
                            targetElements = targetElements.Where(o => !o.Element.Intersects(modelCurve));
                        }

                        int sum = targetElements.Count();

                        // Each processed element adds one share; for example, 4 targets give a
                        // share of 25.
                        var percent = (double)100 / sum;
                        var currentPercent = percent;
                        var failed = 0;
                        _progressChangedEvent(
                        this,
                        new ProgressChangedEventArgs((int)(currentPercent), string.Format("已处理{0}%, 共{1}条记录！", (int)currentPercent, sum))
                        );

                        foreach (var item in targetElements)
                        {
                            try
                            {
                                TypeName = item.Element.DisplayName();
                                // Num grows before the split, while count grows only after the
                                // split succeeds.
                                Num++;
                                item.Element.DoSplit(_levelInforWindow.FloorLine, _levelInforWindow.ElementIntersectingFloorLineOption);
                                count++;

                                currentPercent += percent;

                                _progressChangedEvent(
                                    this,
                                    new ProgressChangedEventArgs((int)(currentPercent), string.Format("已处理{0}%, 共计{1}条记录！", (int)currentPercent, sum))
                                );
                            }
                            catch (Exception aa)
                            {
                                // The loop goes on with the next element; the summary derives
                                // failures as sum minus count.
                                failed++;
                            }
                        }

                        // Committing after the loop keeps every successful split of this run in
                        // one nested transaction.
                        async.Commit();

                        _progressChangedEvent(
                        this,
                        new ProgressChangedEventArgs(100, string.Format("已处理100%, 共计{0}条记录！", sum))
                        );

                        UIApplication.Application.CreationApplication.CreateCommitSucceedStatusMessage(string.Format("拆分图元：{0}条，成功{1}条，失败{2}条", sum, count, sum - count));
                    }
                    catch (Exception e)
                    {
                        // Reached on a failure outside the per-element try, such as creating or
                        // committing the nested transaction; the outer transaction is rolled back.
                        UIApplication.Application.CreationApplication.CreateCommitFailureStatusMessage("拆分图元失败！");
                        a.Rollback();
                    }
                    finally
                    {
                        a.ResumeWarningResolution();
                        WorkCompleted?.Invoke();
                    }
                });
        }

        public Action WorkCompleted { get; private set; }
    }
}
