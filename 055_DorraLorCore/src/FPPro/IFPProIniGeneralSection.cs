/*
 * Exposes two read-write double correction values for a general settings section.
 */
using System.Windows.Forms;

namespace DorraLor.Core.FPPro
{
    public interface IFPProIniGeneralSection
    {
        double GasketsCorrection {
            get;
            set;
        }


        double LinearFittingsCorrection {
            get;
            set;
        }
    }
}
