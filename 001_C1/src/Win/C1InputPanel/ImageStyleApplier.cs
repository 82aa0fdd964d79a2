/*
 * Image cell that takes its style, background repeat, alignment and size from an IImageOptions,
 * with one overload for each of two style sources; a flag picks between two core styles in each.
 */
namespace C1.Win.C1InputPanel
{
    using C1.Framework;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    internal class ImageStyleApplier : ImageElement
    {
        private IImageOptions options;
        private bool alternateStyle;

        internal ImageStyleApplier(IImageOptions options, bool alternateStyle)
        {
            this.options = options;
            this.alternateStyle = alternateStyle;
        }

        internal void ApplyStyle(InputPanelTheme.ThemeStyleSet2 styles)
        {
            // alternateStyle selects core style 12 over 11 here and 5 over 4 in the other
            // overload. The style's ae() is applied before dg() is changed.
            base.b(styles.GetCoreStyle((CoreStyles)(this.alternateStyle ? 12 : 11)).ae());
            base.dg().b((BackgroundRepeat)this.options.b());
            base.dg().a((BackgroundAlignment)this.options.c());
            base.b(styles.ScaleSize(this.GetImageSize()));
        }

        internal void ApplyStyle(StyleSetBuilder builder)
        {
            base.b(builder.GetCoreStyle((XCoreStyles)(this.alternateStyle ? 5 : 4)).ae());
            base.dg().b((BackgroundRepeat)this.options.b());
            base.dg().a((BackgroundAlignment)this.options.c());
            base.b(builder.ToPixelSize(this.GetImageSize()));
        }

        private Size GetImageSize()
        {
            // A negative width or height from options.a() is taken from the image; with no image
            // it stays negative. Example: options (-1, 16) with a 32x24 image give 32x16.
            Size size = this.options.a();
            Image image = this.Image;
            if (image != null)
            {
                if (size.Width < 0)
                {
                    size.Width = image.Width;
                }
                if (size.Height < 0)
                {
                    size.Height = image.Height;
                }
            }
            return size;
        }
    }
}
