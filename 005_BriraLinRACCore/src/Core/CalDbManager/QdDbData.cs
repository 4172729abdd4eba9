/*
 * Calculation data for Mode.Qd with a single chapter-item manager, which MEF injects through the
 * private ChapterItemManager import. GetChapterItemManager returns that manager whatever type is
 * asked for.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.Core.CalDbManager
{
    public class QdDbData : CalDbData
    {
        private IChapterItemManager m_ChapterItemManager;

        [Import]
        private IChapterItemManager ChapterItemManager
        {
            get { return m_ChapterItemManager; }
            set { m_ChapterItemManager = value; }
        }

        public override Mode Mode
        {
            get { return Mode.Qd; }
        }

        public override IChapterItemManager GetChapterItemManager(ChapterItemType type=ChapterItemType.JianZhu)
        {
            return m_ChapterItemManager;
        }

        /// <summary>
        /// Empties the manager's six trees but leaves OutputRuleMgr and DefaultRuleMgr untouched.
        /// Before composition sets the manager, this throws NullReferenceException.
        /// </summary>
        public override void Clear()
        {
            m_ChapterItemManager.ILimitDefinePkgDrawingInstanceMgr.Clear();
            m_ChapterItemManager.ILimitDefinePkgDrawingMgr.Clear();
            m_ChapterItemManager.ITreeCommonTemplateMgr.Clear();
            m_ChapterItemManager.ITreeDefaultTemplateInstanceMgr.Clear();
            m_ChapterItemManager.ITreeOutputTemplateInstanceMgr.Clear();
            m_ChapterItemManager.ITreePkgNDefaultTypeMgr.Clear();
        }
    }
}
