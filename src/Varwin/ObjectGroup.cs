/*
 * Holds a list of objects or behaviours and hands each call on to every member by reflection.
 * Calls the logic makes through dynamic reach TryInvokeMember and TrySetMember, while Invoke,
 * GetBehaviour, Activate and Deactivate are typed. It is also an ordinary IList, so the logic can
 * index, count and edit it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Varwin
{
    /// <summary>
    /// A group of objects (or of their behaviours) as the logic gets it from the collection: a
    /// list that hands each call on to every member.
    /// </summary>
    public class ObjectGroup : DynamicObject, IList
    {
        private readonly List<object> _items;

        /// <summary>
        /// The items are copied into a new list, so the group is a snapshot and later changes to
        /// the source do not reach it.
        /// </summary>
        public ObjectGroup(IEnumerable items) => _items = items.Cast<object>().ToList();

        public int Count => _items.Count;

        public object this[int index]
        {
            get => _items[index];
            set => _items[index] = value;
        }

        /// <summary>
        /// Members that are not wrappers, and wrappers lacking the behaviour, are left out of the
        /// new group.
        /// </summary>
        public ObjectGroup GetBehaviour<T>() where T : Component =>
            new ObjectGroup(_items.OfType<Wrapper>().Select(wrapper => wrapper.GetBehaviour<T>()).Where(behaviour => behaviour != null));

        public void Activate() => _items.OfType<Wrapper>().ToList().ForEach(wrapper => wrapper.Activate());

        public void Deactivate() => _items.OfType<Wrapper>().ToList().ForEach(wrapper => wrapper.Deactivate());

        public bool IsContainObject(object target) => _items.Any(item => VCompare.NotEmpty(((dynamic) item).IsContainObject(target)));

        public T Invoke<T>(string method, params object[] args)
        {
            // Every member is called but only the last result is kept; an empty group returns
            // default(T).
            T result = default;
            foreach (object item in _items.ToList())
            {
                result = (T) Call(item, method, args);
            }

            return result;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            // Each member's result is gathered into a new group, at once because the constructor
            // copies it. Void methods give null and are dropped, so a group of void calls returns
            // an empty group.
            result = new ObjectGroup(_items.ToList().Select(item => Call(item, binder.Name, args)).Where(value => value != null));
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            foreach (object item in _items)
            {
                // Each member gets the value through a public instance property or field of that
                // name.
                item.GetType().InvokeMember(binder.Name, BindingFlags.SetProperty | BindingFlags.SetField | BindingFlags.Public | BindingFlags.Instance, null, item, new[] { value });
            }

            return true;
        }

        /// <summary>
        /// Only public instance methods are found; if none matches the name and arguments,
        /// InvokeMember throws.
        /// </summary>
        private static object Call(object item, string method, object[] args) =>
            item.GetType().InvokeMember(method, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, item, args);

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        public int Add(object value) => ((IList) _items).Add(value);

        public void Clear() => _items.Clear();

        public bool Contains(object value) => _items.Contains(value);

        public int IndexOf(object value) => _items.IndexOf(value);

        public void Insert(int index, object value) => _items.Insert(index, value);

        public void Remove(object value) => _items.Remove(value);

        public void RemoveAt(int index) => _items.RemoveAt(index);

        public void CopyTo(Array array, int index) => ((IList) _items).CopyTo(array, index);

        bool IList.IsFixedSize => false;

        bool IList.IsReadOnly => false;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => this;
    }
}
