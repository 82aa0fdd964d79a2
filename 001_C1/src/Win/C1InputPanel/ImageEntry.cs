using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace C1.Win.C1InputPanel
{
    /// <summary>
    /// Stores information about a specific <see cref="Image"/>, including its key and <see cref="Image"/>.
    /// </summary>
    [Serializable, TypeConverter(typeof(ImageEntryTypeConverter))]
    public class ImageEntry : ICloneable, ISerializable
    {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEntry"/> class with the specified
        /// key and image.
        /// </summary>
        /// <param name="key">The key of the Image to be stored. </param>
        /// <param name="image">The Image to be stored. </param>
        public ImageEntry(string key, Image image)
        {
            _Key = key;
            _Image = image;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEntry"/> class.
        /// </summary>
        public ImageEntry() : this(string.Empty, null) { }
        
        #endregion end of ctor

        #region ISerializable

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEntry"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo object.</param>
        /// <param name="context">The StreamingContext object.</param>
        protected ImageEntry(SerializationInfo info, StreamingContext context)
        {
            // Fields are read by name, so missing or extra names in the stream are skipped and
            // missing ones stay null.
            foreach (SerializationEntry se in info)
            {
                switch (se.Name)
                {
                    case "Key":
                        _Key = (string)se.Value;
                        break;
                    case "Image":
                        _Image = (Image)se.Value;
                        break;
                }
            }
        }

        #endregion end of ISerializable

        #region ISerializable Members

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Key", _Key);
            info.AddValue("Image", _Image);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets a unique identifier for an <see cref="Image"/>.
        /// </summary>
        public string Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Image"/> of an <see cref="ImageEntry"/>.
        /// </summary>
        public Image Image
        {
            get
            {
                return _Image;   
            }
            set
            {
                _Image = value;
            }
        }
        #endregion

        #region Internal Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ArrayList NewEntries(bool multiSelect)
        {
            ArrayList list = new ArrayList();
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                #region Filter
                dlg.Filter = ImageCollection.IMAGE_FILTER;
                #endregion

                // The starting file name is a pattern list, so the dialog opens listing only these
                // image types.
                dlg.FileName = "*.bmp;*.dib;*.ico;*.cur;*.gif;*.jpg;*.wmf;*.emf;*.png";
                dlg.Multiselect = multiSelect;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (string filename in dlg.FileNames)
                    {
                        try
                        {
                            // Image.FromFile keeps the file locked for as long as the image
                            // exists.
                            Image image = Image.FromFile(filename);
                            ImageEntry entry = new ImageEntry();
                            // Only the file name becomes the key, so same-named files from
                            // different folders get equal keys.
                            entry.Key = Path.GetFileName(filename);
                            entry.Image = image;
                            list.Add(entry);
                        }
                        catch
                        {
                            // Ignore exceptions and just skip the file.
                        }
                    }
                }
            }
            return list;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ImageEntry NewEntry()
        {
            ArrayList list = NewEntries(false);
            // Returns null when the dialog is cancelled or the file would not load.
            return ((list.Count != 0) ? ((ImageEntry)list[0]) : null);
        }
        
        #endregion end of Internal Members

        #region implements of ICloneable

        object ICloneable.Clone()
        {
            // Shallow copy: the clone shares the same Image object.
            return new ImageEntry(_Key, _Image);
        }

        #endregion end of implements of ICloneable

        #region fileds
        
        // Data members
        private Image _Image;
        private string _Key;
        #endregion end of fields
    }
}
