/*
 * Builds the Executing-mode tree from the Qd database named by QdDbName, following the same layout
 * as the De tree. The root node uses fixed values instead of the database record. Chapters are
 * looked up by QdID with the type fixed to QdQzf, so ProfessionName plays no part here.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChapterItemQdViewModel : ChapterItemBaseViewModel
    {
        public override Mode Mode { get { return Mode.Executing; } }

        public override void Initialize()
        {
            Initialize_FromDb();
        }

        public void Initialize_FromDb()
        {
            // Data is fetched before Clear, so if this lookup throws, the previous tree is left
            // intact.
            var data = GetQdDbData();
            this.Chapters.Clear();

            // The root's id, name and memo are constants, unlike the De tree, where they come from
            // the loaded data.
            var roots = new List<ChapterBase>() { new QDDb(1, "qddb", "清单库", ChapterItemType.QdDb) }
                .Concat(MethodOfWorkManager.GetRootChapterItems(data.QdID, ChapterItemType.QdQzf))
                .ToList();
            this.Chapters.Add(new ChapterNodeViewModel()
            {
                Chapter = roots[0], 
                Items = new List<ItemBase> { roots[0] }
            });
            roots.Skip(1).ForEach(node =>
            {
                // Each chapter's items are looked up by that chapter's own DBName, not by
                // QdDbName.
                ChapterNodeViewModel Chapter = new ChapterNodeViewModel
                {
                    Chapter = node,
                    Items = MethodOfWorkManager.GetSubChapterItems(((ChapterBase)node).DBName, node, null)
                };

                this.Chapters.Add(Chapter);
            });



        }
    }
}
