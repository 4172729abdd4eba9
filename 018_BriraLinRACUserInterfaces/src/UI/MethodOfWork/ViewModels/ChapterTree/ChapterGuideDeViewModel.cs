/*
 * Loads the guide chapter items for one chapter and exposes them as the item list of a chapter
 * tree view model. Initialize runs the base setup, then fetches the items of
 * Chapter.WorkAndWorkersGuideDeId filtered by PropType. It copies TypeId onto each item, stores
 * the list in AllItems and calls OnSearch. PropType and TypeId must therefore be set before
 * Initialize, because later changes do not reach items already loaded.
 */
using System;
using System.ComponentModel.Composition;

using Microsoft.Practices.Prism.Commands;

using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree
{
    /// <summary>
    /// NonShared makes MEF create a separate instance for each import, so each instance keeps its
    /// own PropType and TypeId.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChapterGuideDeViewModel : ChapterItemBaseViewModel
    {
        #region Fields
        private string _propType = "Property";
        private ComponentType _typeId;
        #endregion

        #region Properties
        public string PropType
        {
            private get { return _propType; }
            set
            {
                _propType = value;
                RaisePropertyChanged("PropType");
            }
        }

        public ComponentType TypeId
        {
            get { return _typeId; }
            set
            {
                _typeId = value;
                RaisePropertyChanged("TypeId");
            }
        }

        public override Mode Mode
        {
            get { return BriraLin.RAC.Core.DB.Enum.Mode.GuideDe; }
        }
        #endregion

        #region Methods
        public override void Initialize()
        {
            base.Initialize();

            var chapterItems = ChapterManager.GetChapterItemsByType(Chapter.WorkAndWorkersGuideDeId, PropType);
            //传递定额等级
            chapterItems.ForEach(c => c.ComponentType = TypeId);
            AllItems = chapterItems;
            OnSearch();
        }
        #endregion
    }
}
