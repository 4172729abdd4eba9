/*
 * Event data holding one settable list of Layer objects; the list stays null until a caller
 * assigns it.
 */
namespace BriraLin.RAC.Core.DataEntity.ProjectDataEntity
{
    using System;
    using System.Collections.Generic;


    public class LayerModifiedEventArgs : EventArgs
    {
        private IList<Layer> modifiedLayers;

        public IList<Layer> ModifiedLayers
        {
            get { return modifiedLayers; }
            set { modifiedLayers = value; }
        }
    }
}
