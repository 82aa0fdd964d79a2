/*
 * Holds two settable strings pairing a dimension with its label.
 */
namespace CysaRio.ViewModel
{
    public class SashDim
    {
        public string Dimension { get; set; }

        public string Label { get; set; }
    }
}
