using System.Drawing.Printing;

namespace DorraLor.FpReport.Templates
{
    /// <summary>
    /// Image layout options for report backgrounds. The explicit values 0 to 4 keep the same
    /// numbering if the members are reordered.
    /// </summary>
    public enum BackgroundImageLayoutRep
    {
        /// <summary>
        /// Align the image to the top-left corner of the form.
        /// </summary>
        None = 0,

        /// <summary>
        /// Tile the image across the form.
        /// </summary>
        Tile = 1,

        /// <summary>
        /// Center the image on the form.
        /// </summary>
        Center = 2,

        /// <summary>
        /// Strech the image to fit the dimension of the form.
        /// </summary>
        Stretch = 3,

        /// <summary>
        /// Increase the size of the image or shrink the image until it fits the form
        /// </summary>
        Zoom = 4
    }
}
