using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method
{
    /// <summary>
    /// A work method (做法): its subject, property and feature items. Defines, instances and work
    /// quantities derive from it.
    /// </summary>
    public abstract class MethodBase
    {
        protected MethodBase()
        {
            SubjectItem = new List<MethodItemBase>();
            PropertyItem = new List<MethodItemBase>();
            FeatureItem = new List<MethodItemBase>();
        }

        public int Id { get; set; }

        public abstract MethodType MethodType { get; }

        public IEnumerable<MethodItemBase> SubjectItem { get; set; }

        public IEnumerable<MethodItemBase> PropertyItem { get; set; }

        public IEnumerable<MethodItemBase> FeatureItem { get; set; }

        /// <summary>
        /// Adds an item after the subject items.
        /// </summary>
        public void AddMethodItem(MethodItemBase item)
        {
            SubjectItem = SubjectItem.Concat(new[] { item }).ToList();
        }

        /// <summary>
        /// Removes every item.
        /// </summary>
        public virtual void Clear()
        {
            SubjectItem = new List<MethodItemBase>();
            PropertyItem = new List<MethodItemBase>();
            FeatureItem = new List<MethodItemBase>();
        }

        /// <summary>
        /// Every item of the method: subject, property and feature items, in that order.
        /// </summary>
        public IList<MethodItemBase> GetAllUsedMethodItems()
        {
            return SubjectItem.Concat(PropertyItem).Concat(FeatureItem).ToList();
        }

        /// <summary>
        /// The items in use.
        /// </summary>
        public IList<MethodItemBase> GetCurrentMethodItems()
        {
            return GetAllUsedMethodItems().Where(item => item.IsInUse).ToList();
        }
    }
}
