using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// The stores of a project model's objects by their type (the group numbers its group number manager keeps).
    /// </summary>
    public class ObjectRepositoryFactory
    {
        private readonly IRevitModel _model;

        public ObjectRepositoryFactory(IRevitModel model)
        {
            _model = model;
        }

        public ObjectRepository<T> GetObjectRepository<T>() where T : class, new()
        {
            if (typeof(T) == typeof(GroupNumber))
            {
                return new ObjectRepository<T>(() => (IList<T>)_model.GroupNumberManager.GroupNumbers);
            }
            throw new NotSupportedException(typeof(T).Name);
        }
    }

    /// <summary>
    /// A store of the model's objects of one type: it hands out copies to edit, and only Add, Update and Delete
    /// change what the model keeps.
    /// </summary>
    public class ObjectRepository<T> where T : class, new()
    {
        /// <summary>
        /// The object the model keeps for each copy handed out.
        /// </summary>
        private static readonly ConditionalWeakTable<T, T> Originals = new ConditionalWeakTable<T, T>();

        private readonly Func<IList<T>> _objects;

        public ObjectRepository(Func<IList<T>> objects)
        {
            _objects = objects;
        }

        public IList<T> GetAllObjects()
        {
            return _objects().Select(original =>
            {
                var copy = new T();
                CopyValues(original, copy);
                Originals.Add(copy, original);
                return Kept(copy);
            }).ToList();
        }

        public void Add(T item)
        {
            _objects().Add(Kept(item));
        }

        public void Update(T item)
        {
            T original;
            if (Originals.TryGetValue(item, out original))
            {
                CopyValues(item, original);
            }
        }

        public void Delete(T item)
        {
            T original;
            _objects().Remove(Originals.TryGetValue(item, out original) ? original : item);
        }

        private static void CopyValues(T source, T target)
        {
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite))
            {
                property.SetValue(target, property.GetValue(source));
            }
        }

        /// <summary>
        /// A group number the model keeps (or a copy of one) is no longer transient.
        /// </summary>
        private static T Kept(T item)
        {
            var groupNumber = item as GroupNumber;
            if (groupNumber != null)
            {
                groupNumber.IsTransient = false;
            }
            return item;
        }
    }

    public static class RevitModelTransactionExtensions
    {
        /// <summary>
        /// A transaction group on the model's document, started under the name.
        /// </summary>
        public static ITransactionGroup StartTransactionGroup(this IRevitModel model, string name)
        {
            var group = MefContainer.Container.GetExportedValue<ICreationApplication>().NewTransactionGroup(model.ModelDoc, name);
            group.Start();
            return group;
        }
    }
}
