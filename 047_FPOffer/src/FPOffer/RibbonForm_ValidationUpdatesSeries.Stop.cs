namespace FPOffer
{
    /// <summary>
    /// The stop flag of the series download, which the waiting form's stop button sets. The rest
    /// of this form is left out of the build (see the project file).
    /// </summary>
    public partial class RibbonForm_ValidationUpdatesSeries
    {
        public static bool _stop = false;
    }
}
