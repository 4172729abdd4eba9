/*
 * Defines the common row model for the cost property tree. Subclasses supply the cost columns,
 * while this base keeps the child rows, the expanded and visible flags, and two derived display
 * values. Change notifications come from Prism's NotificationObject, and a visibility change on a
 * row is pushed down through its descendants.
 */
using System.Collections.ObjectModel;
using System.Windows;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Global;
using Microsoft.Practices.Prism.Events;
using BriraLin.GclZaojiaAPI.DB.Enum;
using Autodesk.Revit.UI;


namespace BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels
{
    public abstract class PropertyViewModel:Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        #region query properties
        public abstract QuantityType QuantityType { get; }

        public abstract string NumberText { get; }
        public abstract string Name { get; }

        public abstract string Feature { get; set; }

        public abstract string Unit { get; }

        public abstract double Value { get; set; }

        public abstract double UnitPrice { get; }

        public abstract double Price { get; }


        public ObservableCollection<PropertyViewModel> Children { get; private set; }

        /// <summary>
        /// Collapsed for the general quantity type 统称, which both the feedback and method rows
        /// return, so their expander is hidden.
        /// </summary>
        public Visibility HasItems
        {
            get { return QuantityType == QuantityType.统称 ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// One less than the value LevelFinder.Find returns for Name.
        /// </summary>
        public int Level
        {
            get { return LevelFinder.Find(Name) - 1; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                // An unchanged value returns early, so no notification is raised.
                if (value == isExpanded)
                {
                    return;
                }
                isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        public bool IsVisable
        {
            get { return isVisable; }
            set
            {
                // An unchanged value returns here, before the cascade, so no children are visited.
                if (value == isVisable)
                {
                    return;
                }
                isVisable = value;
                // The cascade recurses: each child's setter updates its own subtree before this
                // row raises its own notification. A child that already has the value stops the
                // walk for its own subtree.
                foreach (PropertyViewModel c in Children)
                {
                    c.IsVisable = value;
                }
                RaisePropertyChanged("IsVisable");
            }
        }

        #endregion

        private bool isExpanded;

        private bool isVisable;

        protected PropertyViewModel()
        {
            Children = new ObservableCollection<PropertyViewModel>();
        }

    }
}
