/*
 * Looks up chapter items in the database manager's ChapterItems by type and code, returning either
 * a Qd item's name or the item itself as ItemQd or ItemDe.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    /// <summary>
    /// Exported as a shared MEF part, so one instance per container, built through the importing
    /// constructor with the database manager.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared), Export]
    public  class MethodChaptersHelper
    {
        private readonly ICalDbDataManager _dbMgr;
        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="db"></param>
        [ImportingConstructor]
        public MethodChaptersHelper(ICalDbDataManager db)
        {
            _dbMgr = db;
        }

        /// <summary>
        /// 获取清单名称
        /// </summary>
        /// <param name="qdname"></param>
        /// <returns></returns>
        public string GetQdWorkContent(string qdname)
        {
            // Name of the first Qd item whose Code equals qdname, or null when none matches.
            var workContent = _dbMgr.ChapterItems.Where(cha => cha.ChapterItemType == (Int32)ChapterItemType.Qd &&  cha.Code == qdname).Select(q=>q.Name).ToList().FirstOrDefault();
            return workContent;
        }
        /// <summary>
        /// 获取一个章节清单item
        /// </summary>
        /// <param name="qdname"></param>
        /// <returns></returns>
        public ItemQd GetQdItem(string qdname)
        {
            // The as cast gives null when nothing matches or the match is not an ItemQd.
            var ItemQd = _dbMgr.ChapterItems.Where(cha => cha.ChapterItemType == (Int32)ChapterItemType.Qd && cha.Code == qdname).ToList().FirstOrDefault() as ItemQd;
            return ItemQd;
        }
        /// <summary>
        /// 获取一个章节的item
        /// </summary>
        /// <param name="qdname"></param>
        /// <returns></returns>
        public ItemDe GetDeItem(string qdname)
        {
            // Same lookup for De items; the parameter named qdname is matched against De codes.
            var ItemDe = _dbMgr.ChapterItems.Where(cha => cha.ChapterItemType == (Int32)ChapterItemType.De && cha.Code == qdname).ToList().FirstOrDefault() as ItemDe;
            return ItemDe;
        }
    }
}
