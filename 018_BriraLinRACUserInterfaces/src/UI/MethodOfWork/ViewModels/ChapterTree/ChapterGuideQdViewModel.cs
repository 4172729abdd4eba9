/*
 * Loads the guide chapter items of Chapter.WorkAndWorkersGuideQdId, filtered by PropType, and
 * hands them to the inherited item list; PropType defaults to "Supplier". Initialize runs the base
 * setup first, then copies TypeId onto every fetched item, assigns the list to AllItems and calls
 * OnSearch. PropType and TypeId therefore have to be assigned before Initialize runs.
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
using BriraLin.RAC.Core.DB.MethodOfWork;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChapterGuideQdViewModel : ChapterItemBaseViewModel
    {
        #region Fields
        private string _propType = "Supplier";
        private ComponentType _typeId;
        #endregion

        #region Properties
        public string PropType
        {
            // The getter is public here, so callers and bindings can read back which type filter
            // Initialize will use.
            get { return _propType; }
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
            get { return BriraLin.RAC.Core.DB.Enum.Mode.GuideQd; }
        }
        #endregion

        #region Methods
        public override void Initialize()
        {
            base.Initialize();

            var chapterItems = ChapterManager.GetChapterItemsByType(Chapter.WorkAndWorkersGuideQdId, PropType);
            //传递定额等级
            chapterItems.ForEach(c => c.ComponentType = TypeId);
            AllItems = chapterItems;
            OnSearch();
        }
        #endregion
    }
}
