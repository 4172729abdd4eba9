/*
 * Calculation data for Mode.De that keeps chapter-item managers in a list and hands them out by
 * ChapterItemType. Each manager is stamped with this data's current ProvinceId as it is returned.
 * IsEmpty and Clear work on the managers' template trees instead of on the base rule managers.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.Core.CalDbManager
{
    public class DeDbData : CalDbData
    {
        /// <summary>
        /// Starts empty. GetChapterItemManagers returns this same list, so whatever a caller adds
        /// to it goes straight in here.
        /// </summary>
        private readonly IList<IChapterItemManager> m_ChapterItemManagers;

        public override Mode Mode
        {
            get { return Mode.De; }
        }

        /// <summary>
        /// Reads and writes the base value, so both views of ProvinceId stay the same.
        /// </summary>
        public ProvinceId ProvinceId
        {
            // The province the rule database holds (CalDbData's: the one its manager looks it up by).
            get { return base.ProvinceId; }
            set { base.ProvinceId = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BasicConversion DefaultBasicConversion { get; private set; }

        [System.Xml.Serialization.XmlIgnore]
        public DefaultProjInfoValue DefaultProjInfoValue { get; private set; }

        public DeDbData()
        {
            m_ChapterItemManagers = new List<IChapterItemManager>();

            ChapterItemType.JianZhu.Each(t=>GetChapterItemManager(t));
        }

        public IList<IChapterItemManager> GetChapterItemManagers()
        {
            return m_ChapterItemManagers;
        }

        /// <summary>
        /// Returns null when no manager has the type. Otherwise the first match gets the ProvinceId
        /// as it is now, which keeps it in step after ProvinceId changes.
        /// </summary>
        public override IChapterItemManager GetChapterItemManager(ChapterItemType type=ChapterItemType.JianZhu)
        {
            var chapterItemManager = m_ChapterItemManagers.FirstOrDefault(p => p.ChapterItemType == type);
            if (chapterItemManager == null) return null;
            chapterItemManager.ProvinceId = ProvinceId;
            return chapterItemManager;
        }

        /// <summary>
        /// Returns false at the first manager with a non-empty output, default or common tree. It
        /// returns true when the list is empty, and OutputRuleMgr and DefaultRuleMgr are not
        /// consulted.
        /// </summary>
        public override bool IsEmpty()
        {
            ChapterItemType.JianZhu.Each(t => GetChapterItemManager(t));
            foreach (var item in m_ChapterItemManagers)
            {
                if (!item.ITreeOutputTemplateInstanceMgr.IsEmpty() ||
                    !item.ITreeDefaultTemplateInstanceMgr.IsEmpty() ||
                    !item.ITreeCommonTemplateMgr.IsEmpty())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Empties six trees of each manager but keeps the managers in the list. It does not call
        /// base.Clear, so the rule managers are left as they are.
        /// </summary>
        public override void Clear()
        {
            foreach (var chapterItemManager in m_ChapterItemManagers)
            {
                chapterItemManager.ILimitDefinePkgDrawingInstanceMgr.Clear();
                chapterItemManager.ILimitDefinePkgDrawingMgr.Clear();
                chapterItemManager.ITreeCommonTemplateMgr.Clear();
                chapterItemManager.ITreeDefaultTemplateInstanceMgr.Clear();
                chapterItemManager.ITreeOutputTemplateInstanceMgr.Clear();
                chapterItemManager.ITreePkgNDefaultTypeMgr.Clear();
            }
            DefaultBasicConversion = null;
            DefaultProjInfoValue = null;
        }
   }
}
