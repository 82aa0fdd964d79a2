/*
 * Exposes a single read-write boolean setting for a stock settings section.
 */
using System.Windows.Forms;

namespace DorraLor.Core.FPPro
{
    public interface IFPProIniStockSection
    {
        bool AllowNegativeAvailableQuantity {
            get;
            set;
        }
    }
}
