/*
 * Keeps a static registry of windows so they can all be closed in one call. The static constructor
 * seeds it with shared forms and with new instances of several others. InPool registers further
 * windows only when they are IPoolable with a NonShared creation policy, and OutPool removes a
 * window from both lists. CloseOrHideAllWindow takes a snapshot of the visible windows and then
 * closes the loaded ones.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.BuildingTree.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelCommand.ViewModels;
using BriraLin.RAC.UserInterfaces.ProjectTree.ViewModels;
using BriraLin.RAC.UserInterfaces.ReviewManage.UserControls;
using BriraLin.RAC.UserInterfaces.ReviewManage.ViewModels;
using BriraLin.RAC.UserInterfaces.ReviewManage.Windows;
using BriraLin.RAC.UserInterfaces.USP.Total.Windows;
using BriraLin.RAC.UserInterfaces.USP.Total.Windows.Dictionary.ProjectManage;
using BriraLin.RvtWrapper;

namespace BriraLin.RAC.UserInterfaces.Common {
    public static class WindowsPool {
        /// <summary>
        /// Every registered window; the static constructor fills it before any member runs.
        /// </summary>
        private static IList<System.Windows.Window> m_AllPoolWindow;
        /// <summary>
        /// Windows chosen for closing. It is filled only while empty, so later close calls reuse
        /// the earlier snapshot until OutPool removes entries.
        /// </summary>
        private static IList<System.Windows.Window> m_WillInPoolWindow;
        public static void InPool(System.Windows.Window menuFormWindow) {
            // Null or already registered windows are ignored, which keeps duplicates out.
            if(null == menuFormWindow || m_AllPoolWindow.Contains(menuFormWindow)) {
                return;
            }
            if(!(menuFormWindow is IPoolable)) { return; }
            var poolable = (IPoolable)menuFormWindow;
            // Windows with a Shared or Any policy are not registered.
            if(poolable.PullFormCreationPolicy == CreationPolicy.NonShared) {
                if(m_AllPoolWindow.Contains(menuFormWindow) == false) {
                    m_AllPoolWindow.Add(menuFormWindow);
                }
            }
        }
        /// <summary>
        /// Removing a window from both lists keeps it out of later close passes.
        /// </summary>
        public static void OutPool(System.Windows.Window menuFormWindow) {
            if(m_AllPoolWindow.Contains(menuFormWindow)) {
                m_AllPoolWindow.Remove(menuFormWindow);
            }
            if(m_WillInPoolWindow.Contains(menuFormWindow)) {
                m_WillInPoolWindow.Remove(menuFormWindow);
            }
        }
        public static void CloseOrHideAllWindow() {
            // For example, if A and B were visible on the first call, a later call closes A and B
            // again even when C is the visible one. C is left open unless OutPool cleared the
            // snapshot.
            if(!m_WillInPoolWindow.Any()) {
                foreach(var window in m_AllPoolWindow) {
                    if(window.IsVisible) {
                        m_WillInPoolWindow.Add(window);
                    }
                }
            }
            m_WillInPoolWindow.ForeachEx(window =>{
                // Windows that are not loaded are skipped and stay in the snapshot.
                if(window.IsLoaded) {
                    window.Close();
                }
            });
        }
        /// <summary>
        /// Runs before any member is first used, so neither list is ever null when InPool, OutPool
        /// or CloseOrHideAllWindow run.
        /// </summary>
        static WindowsPool() {
            m_AllPoolWindow = new System.Collections.Generic.List<System.Windows.Window>();
            m_WillInPoolWindow = new List<System.Windows.Window>();
            m_AllPoolWindow.Add(ExchangeController.Instance.ExchangeComponentForm);
            m_AllPoolWindow.Add(ExchangeController.Instance.RoomExcelIoComponentForm);
            m_AllPoolWindow.Add(ModelCommandCenterViewModel.ModelCommandCenterInstance.View);
            m_AllPoolWindow.Add(ProjectTreeForm.ProjectForm);
            m_AllPoolWindow.Add(ProjectTreeForm.UserForm);
            m_AllPoolWindow.Add(BuildingTreeForm.CommandForm);
            m_AllPoolWindow.Add(BulletinBoardForm.ExitForm);
            m_AllPoolWindow.Add(BulletinBoardForm.InviceForm);
            m_AllPoolWindow.Add(BulletinBoardForm.MemberForm);
            m_AllPoolWindow.Add(ProjectDicEditForm.EditForm);
            m_AllPoolWindow.Add(ReviewRecordForm.MemberForm);
            m_AllPoolWindow.Add(ReviewMessageWallForm.MessageForm);
            m_AllPoolWindow.Add(ReviewMessageWallForm.ReviewDetailForm);
            m_AllPoolWindow.Add(AddReviewRecordForm.MainForm);
            m_AllPoolWindow.Add(RevitWorkForm.MainForm);
            // Each of these entries is a new instance built here, so it is a separate window from
            // any other instance of the same form.
            m_AllPoolWindow.Add(new RevitWorkForm().View);
            m_AllPoolWindow.Add(new InteropWorkForm().View);
            m_AllPoolWindow.Add(new InteropCheckBoxForm().View);
            m_AllPoolWindow.Add(new InteropColumnSelForm().View);
            m_AllPoolWindow.Add(new TemplateSettingForm().View);
            m_AllPoolWindow.Add(new CommunicateWindow());
            m_AllPoolWindow.Add(new MessageWindow());
            m_AllPoolWindow.Add(new CreateDesignationForm());
        }
    }
}
