using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    /// <summary>What the room window picks to find its rooms.</summary>
    public enum SelectionType
    {
        墙,
        柱,
        空间分隔符,
        风管,
        管道,
        底板面
    }

    /// <summary>
    /// The room window's work: the document it creates in, what was picked, and Create, which makes
    /// the rooms the picked elements bound (all placed rooms when nothing was picked) the project's
    /// room components.
    /// </summary>
    public partial class FangJianCreationViewModel
    {
        private bool isSelectable = true;
        private SelectionType selectionType;
        private DataTable messages;

        public FangJianCreationViewModel(ComponentType componentType)
            : this(MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>())
        {
            ComponentType = componentType;
            RefreshDefines();
            RegisterNewComponentCommand(type =>
            {
                var define = new ModelDefineDisplay(type, "房间" + FangJianDefines.Count, "房间");
                FangJianDefines.Add(define);
                SelectedFangJianDefine = define;
            });
            SelectCommand = new DelegateCommand(() =>
            {
                var handler = RoomSelecting;
                if (handler != null) handler(this, EventArgs.Empty);
            });
        }

        public ComponentType ComponentType { get; private set; }

        public Document Doc { get; set; }

        /// <summary>Asks the command to pick elements of SelectionType.</summary>
        public event EventHandler RoomSelecting;

        /// <summary>True while creating (the command shows its progress), false when done.</summary>
        public event EventHandler<bool> CreateProgressChanged;

        public DelegateCommand SelectCommand { get; private set; }

        public IEnumerable<SelectionType> SelectionTypes
        {
            get { return Enum.GetValues(typeof(SelectionType)).Cast<SelectionType>(); }
        }

        public SelectionType SelectionType
        {
            get { return selectionType; }
            set { selectionType = value; RaisePropertyChanged(() => SelectionType); }
        }

        public bool IsSelectable
        {
            get { return isSelectable; }
            set { isSelectable = value; RaisePropertyChanged(() => IsSelectable); }
        }

        public List<string> WallReferences { get; set; }
        public List<string> ColumnReferences { get; set; }
        public List<string> RoomSeparationReferences { get; set; }
        public List<string> DuctReferences { get; set; }
        public List<string> PipeReferences { get; set; }

        /// <summary>The floor face picked last (底板面).</summary>
        public ViewElementModel ViewElementModel { get; set; }

        public bool ExportIfcHolder { get; set; }

        public string RvtPath { get; set; }

        public string ProjectGID { get; set; }

        public void SetMessages(DataTable table)
        {
            messages = table;
        }

        private string Message(string key, string fallback)
        {
            if (messages == null || !messages.Columns.Contains("Key")) return fallback;
            var row = messages.Rows.Cast<DataRow>().FirstOrDefault(r => key.Equals(r["Key"]));
            return row == null ? fallback : Convert.ToString(row["Text"]);
        }

        /// <summary>
        /// Makes the rooms bounded by the picked walls, columns, separation lines, ducts and pipes
        /// (or every placed room when none was picked) room components of the selected definition.
        /// </summary>
        public int Create()
        {
            if (Doc == null) return 0;
            var picked = new HashSet<string>(new[] { WallReferences, ColumnReferences, RoomSeparationReferences, DuctReferences, PipeReferences }
                .Where(l => l != null).SelectMany(l => l));
            var rooms = RoomComponents.FindRooms(Doc, picked);
            if (rooms.Count == 0)
            {
                MessageBox.Show(Message("NoRoom", "当前文档没有可用的房间。"), "房间");
                return 0;
            }
            RaiseProgress(true);
            try
            {
                var created = RoomComponents.Create(Doc, rooms, SelectedFangJianDefine == null ? null : SelectedFangJianDefine.Name);
                MessageBox.Show(Message("Created", "房间构件已创建。") + "（" + created.Count + "）", "房间");
                return created.Count;
            }
            finally
            {
                RaiseProgress(false);
            }
        }

        private void RaiseProgress(bool running)
        {
            var handler = CreateProgressChanged;
            if (handler != null) handler(this, running);
        }
    }

    /// <summary>An element a creator window shows or works on, by its id.</summary>
    public class ViewElementModel
    {
        public ViewElementModel(object view, object element)
        {
            View = view;
            Element = element;
        }

        public object View { get; private set; }

        public object Element { get; private set; }

        public Autodesk.Revit.DB.ElementId ViewElementId { get; set; }
    }
}
