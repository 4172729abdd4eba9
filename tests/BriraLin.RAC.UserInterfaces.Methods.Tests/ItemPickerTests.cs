using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Impl.DataManager.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using Moq;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// The bill item (清单) picker over the rule database in use: its chapters and items.
    /// </summary>
    public class ItemPickerTests
    {
        [Fact]
        public void ThePickerListsTheChaptersHoldingItemsWithTheirParentsAndTheItemsNotDeleted()
        {
            var bills = new ChapterItemManager(new Mock<IComponentGroupManager>().Object);
            bills.AddChapter(new ChapterQd { Id = 1, Name = "砌筑工程", Order = 1 });
            bills.AddChapter(new ChapterQd { Id = 2, ParentId = 1, Name = "砖砌体", Order = 2 });
            bills.AddChapter(new ChapterQd { Id = 3, Name = "门窗工程", Order = 3 });
            bills.AddItem(new ItemQd { Id = 10, NumberText = "010401004", ChapterId = 2, ChapterLevels = new List<int> { 1 }, Order = 2 });
            bills.AddItem(new ItemQd { Id = 11, NumberText = "010401003", ChapterId = 2, ChapterLevels = new List<int> { 1 }, Order = 1 });
            bills.AddItem(new ItemQd { Id = 12, NumberText = "010401005", ChapterId = 2, Order = 3, IsDeleted = true });
            var working = new Mock<CalDbData>();
            working.Setup(d => d.GetChapterItemManager(ChapterItemType.Qd)).Returns(bills);
            var ruleDatabases = new Mock<ICalDbDataManager>();
            ruleDatabases.Setup(m => m.GetActiveDbData(ModeMap.WORKING)).Returns(working.Object);

            var picker = new QdDeViewModelDataManager(ruleDatabases.Object);

            Assert.Equal(new[] { "砌筑工程", "砖砌体" }, picker.GetChapters<ChapterQd>(ChapterItemType.Qd).Select(c => c.Name));
            Assert.Equal(new[] { "010401003", "010401004" }, picker.GetItems<ItemQd>(ChapterItemType.Qd).Select(i => i.NumberText));
        }
    }
}
