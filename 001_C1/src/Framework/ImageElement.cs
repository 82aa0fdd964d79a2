/*
 * Wraps a single Image as a cell that reports the image as its value and uses no padding, and
 * picks between two update calls when the image is replaced.
 */
namespace C1.Framework
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal class ImageElement : n
    {
        private Image image;
        private Size imageSize;

        public ImageElement(HtmlStyle style, Image image)
        {
            this.b(style);
            this.SetImage(image);
        }

        public ImageElement(Image image) : this(null, image)
        {
        }

        public ImageElement(HtmlStyle style) : this(style, null)
        {
        }

        public ImageElement() : this(null, null)
        {
        }

        public override object GetValue()
        {
            return this.Image;
        }

        public override int GetPadding()
        {
            return 0;
        }

        public void SetImage(Image value)
        {
            // The same reference is a no-op. At the comparison imageSize still holds the old
            // image's size and is updated only afterwards, and a null image counts as Size.Empty.
            // When c5() holds and the size changed, dp() runs instead of df().
            if (!object.ReferenceEquals(this.image, value))
            {
                Size newSize = (value != null) ? value.Size : Size.Empty;
                this.image = value;
                if (!base.c5() || (this.imageSize == newSize))
                {
                    this.df();
                }
                else
                {
                    base.dp();
                }
                this.imageSize = newSize;
            }
        }

        public Image Image
        {
            get
            {
                return this.image;
            }
        }
    }
}
