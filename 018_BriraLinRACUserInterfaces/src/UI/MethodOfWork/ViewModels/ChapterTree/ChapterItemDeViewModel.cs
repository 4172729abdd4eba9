/*
 * Builds the Generating-mode tree from the De database named by DeDbName. A root node is made from
 * the database's own record, then the top-level chapters for that database id and ProfessionName
 * follow. Each chapter gets its sub-items loaded by DeDbName. Being a non-shared MEF export, each
 * import gets a new instance, which must be configured and then initialized.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.ComponentModel.Composition.Hosting;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChapterItemDeViewModel : ChapterItemBaseViewModel
    {
        /// <summary>
        /// 获取模式(Generating or Executing)
        /// </summary>
        public override Mode Mode { get { return Mode.Generating; } }

        /// <summary>
        /// 初始定额库结构
        /// </summary>
        public override void Initialize()
        {
            Initialize_FromDb();
        }

        /// <summary>
        /// 从数据库初始定额库结构
        /// </summary>
        public void Initialize_FromDb()
        {
            // Clearing first makes a repeated Initialize rebuild the tree instead of appending a
            // second copy.
            Chapters.Clear();

            var profDeType = ProfessionName;   //de library type, for MethodOfWorkManager.GetRootChapterItems()

            var data = GetDeDbData();

            List<ChapterBase> roots = null;

            // The synthetic database node is always first, so roots[0] exists even when the
            // manager returns no chapters.
            roots = new List<ChapterBase> { new DeDb(data.DBID, data.MealName, data.MealMemo, ChapterItemType.DeDb) } //root node
                .Concat(MethodOfWorkManager.GetRootChapterItems(data.DBID, profDeType))
                .ToList();
            // The root lists itself as its only item, so GetAllItems includes the database node
            // and IsEmpty is false after initialization.
            Chapters.Add(new ChapterNodeViewModel()
            {
                Chapter = roots[0],
                Items = new List<ItemBase> { roots[0] }
            });


            // Skip(1) leaves out the synthetic root; every real chapter has its items fetched from
            // DeDbName rather than data.DBID.
            roots.Skip(1).ForEach(node =>
            {
                ChapterNodeViewModel Chapter = new ChapterNodeViewModel
                {
                    Chapter = node,
                    Items = MethodOfWorkManager.GetSubChapterItems(DeDbName, node, null)
                };

                Chapters.Add(Chapter);
            });
        }
    }
}
