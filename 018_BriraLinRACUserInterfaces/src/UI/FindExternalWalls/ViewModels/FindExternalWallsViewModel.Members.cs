using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;
using DocumentOpenedEventArgs = BriraLin.RvtWrapper.Core.DB.DocumentOpenedEventArgs;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels
{
    /// <summary>
    /// The other half of the exterior-wall window's view model: made for the window its service
    /// opens, what the service reads of it, and how it follows the edited model.
    /// </summary>
    public partial class FindExternalWallsViewModel
    {
        /// <summary>
        /// The view model of the window the service opens: its parts from the add-in's container,
        /// the service it follows that one.
        /// </summary>
        public FindExternalWallsViewModel(FindExteriorWallsService service)
            : this()
        {
            if (MefContainer.Container != null)
            {
                MefContainer.Container.SatisfyImportsOnce(this);
            }
            if (this.FindExteriorWallsService != service)
            {
                this.FindExteriorWallsService = service;
            }
        }

        /// <summary>
        /// The storey's walls the window shows.
        /// </summary>
        public IList<WallData> WallData
        {
            get { return this.CurrentLayerWallDatas; }
        }

        private ExternalWallsSearchHelper ExternalSearchHelper
        {
            get { return this.ExternalWallsSearchHelper; }
        }

        /// <summary>
        /// Another model is about to be made or opened: the walls chosen are let go.
        /// </summary>
        private void OnModelChangingHandler(object sender, EventArgs e)
        {
            this.ReleaseSelectedWallIding();
        }

        /// <summary>
        /// A model was made or opened: the storey's rooms and walls are read from it.
        /// </summary>
        private void OnEditingModelOpenedHandler(object sender, DocumentOpenedEventArgs e)
        {
            this.ReadDatas();
            this.propertychanged();
        }

        /// <summary>
        /// The automatic judgement is done: those waiting for it are told, and the window is enabled
        /// as its walls are.
        /// </summary>
        private void AutoFunctionCompleted()
        {
            this.propertychanged();
            var handler = this._mJudgeCompleted;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// The automatic judgement (by the storey's rooms, its one mode): each wall the neighbour search gave a record
        /// is marked exterior where the search expects it so (it lies in fewer than two of the storey's rooms), and the
        /// walls so marked are those the judgement's window lists as exterior; the grid shows each wall's mark.
        /// </summary>
        private void JudgeByRooms()
        {
            if (this._mCurrentLayerWallDatas == null)
            {
                return;
            }
            this.SearchTheExteriorWallsByNeighbourInformation(this._mCurrentLayerWallDatas);
            var records = this.GetWallExtrAdatasForCurrentLayer();
            var judged = this.FindExteriorWallsService.Window.autoJudgeWindow.autoallwall.Items;
            judged.Clear();
            foreach (var wallData in this._mCurrentLayerWallDatas)
            {
                var record = records.FirstOrDefault(e => e.ID == wallData.DocumentModel && e.WallUniqueId == wallData.UniqueId);
                if (record == null)
                {
                    continue;
                }
                record.Wall = wallData.Wall;
                record.IsExterior = record.ExpectExteriorWall;
                wallData.WallExtraData = record;
                if (record.IsExterior)
                {
                    judged.Add(wallData);
                }
            }
            System.Windows.Data.CollectionViewSource.GetDefaultView(this.CurrentLayerWallDatas).Refresh();
        }

        /// <summary>
        /// Runs a change of the model in the host's context (through an external event).
        /// </summary>
        private void ExecuteWriteMethod(Action write)
        {
            ExternalEvent.Create(new UnregisteredExternalEventRequest(application => write())).Raise();
        }

        /// <summary>
        /// Whether the walls are shown in their interior and exterior colours.
        /// </summary>
        public bool ShowInteriorActivate { get; set; }

        /// <summary>
        /// Shows the storey's walls in their colours: exterior ones in EColor, the others in IrColor.
        /// </summary>
        private void ShowInterAndOutWalls()
        {
            if (this.EditingDocument == null || this._mCurrentLayerWallDatas == null)
            {
                return;
            }
            this.ClourActiveWalls();
        }

        /// <summary>
        /// The number of the storey the window works on among the project's storeys (-1 without one).
        /// </summary>
        private int CurrentLayerIndex
        {
            get
            {
                var model = this.RevitModelManager == null ? null : this.RevitModelManager.ActiveRevitModel;
                return model == null || this._mCurrentLayer == null ? -1 : model.ProjLayerMgr.GetLayerIndexByName(this._mCurrentLayer.Name);
            }
        }

        /// <summary>
        /// Confirms the judgement: the storey's walls are kept in the project and the window closes.
        /// A storey none of whose walls was judged has nothing new: what the project kept of it stays.
        /// </summary>
        private void Ensure()
        {
            if (this._mCurrentLayerWallDatas != null && this.EditingDocument != null && this._mCurrentLayerWallDatas.Any(w => w.WallExtraData != null))
            {
                this.SaveWallExtraDatasForDocumentModelAndCurrentLayer();
            }
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }
    }
}
