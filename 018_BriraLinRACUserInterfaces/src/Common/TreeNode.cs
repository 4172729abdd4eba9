/*
 * Base for self-typed tree nodes that keeps each child's Parent in step with the Children
 * collection: the constructor subscribes to the collection, and each reported addition sets the
 * child's Parent to this node while each reported removal clears it. Parent, IsExpanded and
 * Children raise change notifications through Prism's NotificationObject only when their value
 * actually changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.Common
{
    public partial class TreeNode<T> : NotificationObject
                               where T : TreeNode<T>
    {
        #region Fields

        private T _parent;
        private bool _isExpanded;
        private ObservableCollection<T> _childNodes;

        #endregion Fields

        #region Constructors

        public TreeNode()
        {
            Children = new ObservableCollection<T>();
            // Without this subscription, children added later would never get a Parent.
            Children.CollectionChanged += Children_CollectionChanged;
        }

        #endregion Constructors

        #region Public Methods

        public void Children_CollectionChanged(object sender,
                   NotifyCollectionChangedEventArgs e)
        {
            // Removals are handled before additions, so for a Move, whose OldItems and NewItems
            // hold the same node, the node ends with Parent set back to this node; for a Replace
            // the old node is cleared and the new one attached. A Reset, such as from Clear,
            // supplies no OldItems, so its former children keep their Parent.
            if (e.OldItems != null)
                OnRemoveChild(ToList(e.OldItems));

            if (e.NewItems != null)
                OnAddChild(ToList(e.NewItems));
        }

        #endregion Public Methods

        #region Private Methods

        private static IList<T> ToList(IList r)
        {
            var list = new T[r.Count];

            r.CopyTo(list, 0);

            return list;
        }

        /// <summary>
        /// The cast (T)this succeeds only when the runtime node is a T, as with SelectableTreeNode
        /// deriving from TreeNode&lt;SelectableTreeNode&gt;.
        /// </summary>
        protected virtual void OnAddChild(IList<T> child)
        {
            foreach (var item in child)
                item.Parent = (T)this;
        }

        protected virtual void OnRemoveChild(IList<T> child)
        {
            foreach (var item in child)
                item.Parent = null;
        }

        /// <summary>
        /// CallerMemberName fills in the calling member's name, so a property setter can call this
        /// with no argument.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            RaisePropertyChanged(propertyName);
        }

        protected void NotifyPropertyChanged<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            RaisePropertyChanged(propertyExpression);
        }

        #endregion Private Methods

        #region Public Properties

        public T Parent
        {
            get { return _parent; }
            set
            {
                if (_parent != value)
                {
                    _parent = value;
                    RaisePropertyChanged(() => Parent);
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    RaisePropertyChanged(() => IsExpanded);
                }
            }
        }

        public bool HasChild
        {
            get { return Children.Count > 0; }
        }

        public ObservableCollection<T> Children
        {
            get { return _childNodes; }
            private set
            {
                if (_childNodes != value)
                {
                    _childNodes = value;
                    RaisePropertyChanged(() => Children);
                }
            }
        }

        #endregion Public Properties
    }
}
