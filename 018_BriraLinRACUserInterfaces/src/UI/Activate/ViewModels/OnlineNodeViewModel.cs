/*
 * View models for a checkable list of online entries, each holding a serial number and request
 * name. OnlineCheckableNodes wraps a list of these, subscribes to each node's change
 * notifications, and raises one parameterless event whenever any node's IsChecked changes, so a
 * consumer can re-read IsAllowNextable or fetch the checked nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    public class OnlineNodeViewModel : NotificationObject
    {
        private bool isChecked = false;
        /// <summary>
        /// Each setter raises PropertyChanged even when the value is unchanged, so reassigning
        /// IsChecked still fires the collection's event.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        private string serialNumber = null;
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
                RaisePropertyChanged("SerialNumber");
            }
        }

        private string requestName = null;
        public string RequestName
        {
            get
            {
                return this.requestName;
            }
            set
            {
                this.requestName = value;
                RaisePropertyChanged("RequestName");
            }
        }
    }

    public class OnlineCheckableNodes : ObservableCollection<OnlineNodeViewModel>
    {
        /// <summary>
        /// The caller's list, held apart from the items the base collection copies; queries and
        /// subscriptions all use it, so items later added or removed through the collection are not
        /// seen.
        /// </summary>
        private IList<OnlineNodeViewModel> nodes = null;

        
        public bool IsAllowNextable
        {
            get
            {
                // True when at least one node is checked; an empty list gives false.
                return this.nodes.FirstOrDefault(n => n.IsChecked) != null;
            }
        }

        public IList<OnlineNodeViewModel> GetCheckedOnlineNodes()
        {
            return this.nodes.Where(n => n.IsChecked).ToList();
        }

        /// <summary>
        /// Raised only for IsChecked changes and carries no argument, so handlers must requery the
        /// collection.
        /// </summary>
        public event Action PropertiesInCollectionChangedEvent = null;

        public OnlineCheckableNodes(IList<OnlineNodeViewModel> nodes)
            : base(nodes)
        {
            this.nodes = nodes;
            foreach (var node in this.nodes)
            {
                node.PropertyChanged += OnProeprtyChanged;
            }
        }

        private void OnProeprtyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked" && this.PropertiesInCollectionChangedEvent != null)
            {
                this.PropertiesInCollectionChangedEvent();
            }
        }
    }
}
