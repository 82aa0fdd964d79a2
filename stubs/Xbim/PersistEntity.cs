// Stand-in for Xbim's persistent entity base: an IFC instance whose attributes are kept as the STEP
// file holds them, with typed accessors in the IFC2x3 entity classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xbim.IO.Step21;

namespace Xbim.Common
{
    public class PersistEntity : IPersistEntity
    {
        internal List<object> Args = new List<object>();

        public int EntityLabel { get; internal set; }

        public IModel Model { get; internal set; }

        public string ExpressType { get; internal set; }

        /// <summary>Number of explicit attributes of the entity type (for new instances).</summary>
        protected internal virtual int AttributeCount { get { return 0; } }

        protected object GetArg(int index)
        {
            return index < Args.Count ? Args[index] : null;
        }

        /// <summary>
        /// Writes straight into Args without any transaction, whereas real Xbim throws when an
        /// entity is changed outside an open model transaction.
        /// </summary>
        protected void SetArg(int index, object value)
        {
            while (Args.Count <= index)
                Args.Add(null);
            Args[index] = value;
        }

        protected T GetRef<T>(int index) where T : class
        {
            var r = GetArg(index) as StepRef;
            if (r == null || Model == null)
                return null;
            return Model.Instances[r.Label] as T;
        }

        protected void SetRef(int index, object entity)
        {
            var e = entity as IPersistEntity;
            SetArg(index, e == null ? null : new StepRef(e.EntityLabel));
        }

        protected string GetString(int index)
        {
            return GetArg(index) as string;
        }

        protected double? GetReal(int index)
        {
            object v = GetArg(index);
            if (v is double) return (double)v;
            if (v is long) return (long)v;
            return null;
        }

        protected TEnum? GetEnum<TEnum>(int index) where TEnum : struct
        {
            var e = GetArg(index) as StepEnum;
            TEnum result;
            if (e != null && Enum.TryParse(e.Name, true, out result))
                return result;
            return null;
        }

        internal List<object> GetList(int index)
        {
            var list = GetArg(index) as List<object>;
            if (list == null)
            {
                list = new List<object>();
                SetArg(index, list);
            }
            return list;
        }

        public override string ToString()
        {
            return "#" + EntityLabel + "=" + ExpressType;
        }
    }

    /// <summary>
    /// Aggregate attribute (SET/LIST of references) of an entity, read and extended in place.
    /// </summary>
    public class ItemSet<T> : IEnumerable<T> where T : class
    {
        private readonly PersistEntity _owner;
        private readonly int _index;

        internal ItemSet(PersistEntity owner, int index)
        {
            _owner = owner;
            _index = index;
        }

        /// <summary>
        /// Appends with no transaction check either, where real Xbim requires one to be open.
        /// </summary>
        public void Add(T item)
        {
            _owner.GetList(_index).Add(new StepRef(((IPersistEntity)item).EntityLabel));
        }

        public int Count { get { return Enumerable.Count(this); } }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (var v in _owner.GetList(_index).ToList())
            {
                var r = v as StepRef;
                if (r != null)
                {
                    var item = _owner.Model.Instances[r.Label] as T;
                    if (item != null)
                        yield return item;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
