/*
 * Each read goes through the indexer, which turns the index into a page number and offset, fetches
 * the page if it is not cached, stamps its touch time, and then evicts stale pages. The two
 * dictionaries share their keys, so a page and its time are always added or removed together.
 * Enumeration and CopyTo read every index through the indexer. IndexOf and Contains search only
 * pages already in memory. Every mutating member throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DataVirtualization
{
	/// <summary>
	/// Read-only list over an IItemsProvider that fetches items page by page, only when an index of
	/// the page is read. Pages not touched for pageTimeout milliseconds are dropped and fetched
	/// again on the next read. The count is asked of the provider once, on first use.
	/// </summary>
	public class VirtualizingCollection<T> : IList<T>, IList
	{
		private readonly IItemsProvider<T> _itemsProvider;
		private readonly int _pageSize;
		private readonly long _pageTimeout;
		/// <summary>
		/// -1 means the provider has not been asked for the count yet.
		/// </summary>
		private int _count = -1;
		private readonly Dictionary<int, IList<T>> _pages = new Dictionary<int, IList<T>>();
		/// <summary>
		/// Holds the last read time of each cached page; CleanUpPages compares it with
		/// _pageTimeout.
		/// </summary>
		private readonly Dictionary<int, DateTime> _pageTouchTimes = new Dictionary<int, DateTime>();

		public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize, int pageTimeout)
		{
			_itemsProvider = itemsProvider;
			_pageSize = pageSize;
			_pageTimeout = pageTimeout;
		}

		public IItemsProvider<T> ItemsProvider
		{
			get { return _itemsProvider; }
		}

		public int PageSize
		{
			get { return _pageSize; }
		}

		public long PageTimeout
		{
			get { return _pageTimeout; }
		}

		public int Count
		{
			get
			{
				if (_count == -1)
					_count = _itemsProvider.FetchCount();
				return _count;
			}
		}

		public T this[int index]
		{
			get
			{
				if (index < 0 || index >= Count)
					throw new ArgumentOutOfRangeException("index");

				// With a page size of 20, index 45 gives page 2 and offset 5.
				int pageIndex = index / _pageSize;
				int pageOffset = index % _pageSize;

				RequestPage(pageIndex);
				// The next page is loaded ahead when the read is in the second half of the page.
				if (pageOffset > _pageSize / 2 && pageIndex < Count / _pageSize)
					RequestPage(pageIndex + 1);
				// Runs after the pages are requested, so the page being read has a fresh time and
				// is not dropped before it is returned.
				CleanUpPages();

				return _pages[pageIndex][pageOffset];
			}
			set { throw new NotSupportedException(); }
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Fetches a page only when it is missing but restamps its time on every request, so a page
		/// that keeps being read stays cached.
		/// </summary>
		private void RequestPage(int pageIndex)
		{
			if (!_pages.ContainsKey(pageIndex))
				_pages[pageIndex] = _itemsProvider.FetchRange(pageIndex * _pageSize, _pageSize);
			_pageTouchTimes[pageIndex] = DateTime.Now;
		}

		public void CleanUpPages()
		{
			// Copies the keys because removing entries from a dictionary while enumerating it
			// would throw.
			List<int> keys = new List<int>(_pageTouchTimes.Keys);
			foreach (int key in keys)
			{
				// Page 0 is kept, since lists read it again whenever they are shown.
				if (key != 0 && (DateTime.Now - _pageTouchTimes[key]).TotalMilliseconds > _pageTimeout)
				{
					_pages.Remove(key);
					_pageTouchTimes.Remove(key);
				}
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			// Each item is read through the indexer, so a full enumeration fetches every page and
			// may drop earlier ones as it goes.
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public bool Contains(T item)
		{
			return IndexOf(item) >= 0;
		}

		bool IList.Contains(object value)
		{
			return value is T && Contains((T)value);
		}

		public int IndexOf(T item)
		{
			// Returns the first match in whatever order the dictionary yields the cached pages, or
			// -1 when the item lies only on a page not in memory.
			foreach (KeyValuePair<int, IList<T>> page in _pages)
			{
				int pageOffset = page.Value.IndexOf(item);
				if (pageOffset >= 0)
					return page.Key * _pageSize + pageOffset;
			}
			return -1;
		}

		int IList.IndexOf(object value)
		{
			return value is T ? IndexOf((T)value) : -1;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			// The array needs room for Count items starting at arrayIndex.
			for (int i = 0; i < Count; i++)
				array[arrayIndex + i] = this[i];
		}

		void ICollection.CopyTo(Array array, int index)
		{
			for (int i = 0; i < Count; i++)
				array.SetValue(this[i], index + i);
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		public void Add(T item) { throw new NotSupportedException(); }
		int IList.Add(object value) { throw new NotSupportedException(); }
		public void Insert(int index, T item) { throw new NotSupportedException(); }
		void IList.Insert(int index, object value) { throw new NotSupportedException(); }
		public bool Remove(T item) { throw new NotSupportedException(); }
		void IList.Remove(object value) { throw new NotSupportedException(); }
		public void RemoveAt(int index) { throw new NotSupportedException(); }
		public void Clear() { throw new NotSupportedException(); }
	}
}
