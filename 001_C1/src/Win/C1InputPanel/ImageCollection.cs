using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;

namespace C1.Win.C1InputPanel
{
    /// <summary>
    /// Represents a collection of <see cref="ImageEntry"/> objects.
    /// </summary>
    [Editor("C1.Win.C1InputPanel.Design.ImageCollectionEditor, C1.Win.C1InputPanel.4.Design, Version=4.0.20161.147",
        typeof(UITypeEditor))]
    public class ImageCollection : CollectionBase
    {
        #region fields

        /// <summary>
        /// File dialog filter as "label|patterns" pairs; the first pair is chosen first.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string IMAGE_FILTER = @"All Image Files|*.bmp;*.png;*.gif;*.jpg;*.dib;*.ico;*.cur;*.wmf;*.emf" +
            @"|Bitmaps (*.bmp;*.dib)|*.bmp;*.dib" +
            @"|Icons & Cursors (*.ico;*.cur)|*.ico;*.cur" +
            @"|Web Images (*.gif;*.jpg;*.png)|*.gif;*.jpg;*.png" +
            @"|Metafiles (*.wmf;*.emf)|*.wmf;*.emf" +
            @"|All Files (*.*)|*.*";

        #endregion end of field

        #region ctors

        public ImageCollection(Component owner)
        {
            _owner = owner;
        }

        #endregion end of ctors

        #region events

        public event ListChangedEventHandler ListChanged;

        #endregion

        #region methods

        public int Add(ImageEntry entry)
        {
            return List.Add(entry);
        }

        /// <summary>
        /// Adds a new <see cref="ImageEntry"/> to the end of the <see cref="ImageCollection"/>
        /// </summary>
        /// <param name="key">The key of the <see cref="Image"/> to be added to the <see cref="ImageCollection"/></param>
        /// <param name="image">An <see cref="Image"/> object to be added to the <see cref="ImageCollection"/>.</param>
        /// <returns>The position in the <see cref="ImageCollection"/> into which the new <see cref="Image"/>
        /// was inserted.</returns>
        public int Add(string key, Image image)
        {
            return Add(new ImageEntry(key, image));
        }

        /// <summary>
        /// Adds the <see cref="ImageList"/> to the end of the <see cref="ImageCollection"/>
        /// </summary>
        /// <param name="list">An <see cref="ImageList"/> containing <see cref="Image"/> entries to be added to
        /// the <see cref="ImageCollection"/>.</param>
        public void Add(ImageList list)
        {
            // Every entry in the ImageList is added, including ones whose key is already here; Add
            // never checks for repeats.
            for (int i = 0; i < list.Images.Count; i++)
            {
                Add(list.Images.Keys[i], list.Images[i]);
            }
        }

        /// <summary>
        /// Inserts a new <see cref="ImageEntry"/> into the <see cref="ImageCollection"/> at the specified position.
        /// </summary>
        /// <param name="index">The <see cref="int"/> position where the new <see cref="ImageEntry"/> object
        /// should be inserted into the <see cref="ImageCollection"/>.</param>
        /// <param name="entry">An <see cref="Image"/> object to be added to the <see cref="ImageCollection"/>.</param>
        public void Insert(int index, ImageEntry entry)
        {
            List.Insert(index, entry);
        }

        /// <summary>
        /// Removes a specific <see cref="ImageEntry"/> object from the <see cref="ImageCollection"/>.
        /// </summary>
        /// <param name="entry">The <see cref="ImageEntry"/> object to remove from the <see cref="ImageCollection"/>.</param>
        public void Remove(ImageEntry entry)
        {
            List.Remove(entry);
        }

        /// <summary>
        /// Gets or sets an <see cref="ImageEntry"/> object specifying the object to retrieve.
        /// </summary>
        public ImageEntry this[int index]
        {
            get
            {
                return (ImageEntry)InnerList[index];
            }
            set
            {
                // Setting through List, not InnerList, raises OnSetComplete and so ListChanged.
                List[index] = value;
            }
        }

        /// <summary>
        /// Returns the index of a specified <see cref="ImageEntry"/> object in the <see cref="ImageCollection"/>.
        /// </summary>
        /// <param name="entry">An <see cref="ImageEntry"/> object specifying the object to locate in the
        /// <see cref="ImageCollection"/>.</param>
        /// <returns>The zero-based index of the first occurrence of entry in the <see cref="ImageCollection"/>.</returns>
        public int IndexOf(ImageEntry entry)
        {
            return InnerList.IndexOf(entry);
        }

        /// <summary>
        /// Determines whether a specified <see cref="ImageEntry"/> object is in the <see cref="ImageCollection"/>.
        /// </summary>
        /// <param name="entry">An <see cref="ImageEntry"/> object specifying the object to find in the
        /// <see cref="ImageCollection"/>.</param>
        /// <returns>true if entry is found in the <see cref="ImageCollection"/>; otherwise, false.</returns>
        public bool Contains(ImageEntry entry)
        {
            return InnerList.Contains(entry);
        }

        /// <summary>
        /// Gets an <see cref="Image"/> object with the specified key.
        /// </summary>
        /// <param name="key">The key of the <see cref="Image"/> to find in the <see cref="ImageCollection"/>.</param>
        /// <returns>The <see cref="Image"/> object with the key specified, or null if it does not exist.</returns>
        public ImageEntry this[string key]
        {
            get
            {
                // find the index of the Image with the specified key.
                int i = IndexOf(key);
                // if we found it, return the corresponding Image object, otherwise return null.
                return (i < 0) ? null : (ImageEntry) this.InnerList[i];
            }
        }

        /// <summary>
        /// Determines whether the <see cref="ImageCollection"/> contains a specific <see cref="Image"/> key.
        /// </summary>
        /// <param name="key">The key of the <see cref="Image"/> to locate in the <see cref="ImageCollection"/>.</param>
        /// <returns>true if the <see cref="ImageCollection"/> contains an <see cref="Image"/> with the specific key;
        /// otherwise, false.</returns>
        public bool Contains(string key)
        {
            // check for the item...
            return (IndexOf(key) > -1);
        }

        /// <summary>
        /// Returns the index within the <see cref="ImageCollection"/> of the first occurrence of an
        /// <see cref="Image"/> with the specified key.
        /// </summary>
        /// <param name="key">The key of the <see cref="Image"/> to locate in the <see cref="ImageCollection"/>.</param>
        /// <returns>The zero-based index of the first occurrence of the value parameter if found in the
        /// <see cref="ImageCollection"/>; otherwise, -1.</returns>
        public int IndexOf(string key)
        {
            // step through the items in the collection and check their Keys...
            for (int i = 0; i < List.Count; i++)
            {
                // Key matching ignores case, so "Icon" and "icon" find the same entry; with
                // repeated keys the first one wins.
                if (string.Compare(this[i].Key, key, true) == 0)
                {
                    return i;
                }
            }

            // we did not find the item...
            return -1;
        }

        internal IDictionary ToDictionary()
        {
            // Keys here also ignore case; when keys repeat, the last entry wins, unlike IndexOf,
            // and entries without an image are skipped.
            Hashtable dict = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            foreach (ImageEntry entry in this)
            {
                if (entry.Image != null)
                {
                    dict[entry.Key] = entry.Image;
                }
            }
            return dict;
        }

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null)
            {
                ListChanged(this, e);
            }
        }

        #region overrides

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            // Clear reports a single Reset with index -1 and not one removal per item.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }

        #endregion end of overrides

        private Component _owner;

        #endregion end of methods
    }
}
