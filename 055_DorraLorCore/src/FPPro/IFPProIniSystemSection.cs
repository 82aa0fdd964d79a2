/*
 * Exposes three read-write path strings and an integer database type; the interface fixes no
 * meaning for DbType values.
 */
using System.Windows.Forms;

namespace DorraLor.Core.FPPro
{
    public interface IFPProIniSystemSection
    {
        string StartPath
        {
            get;
            set;
        }

        string JobPath
        {
            get;
            set;
        }

        string MdbPath
        {
            get;
            set;
        }

        int DbType
        {
            get;
            set;
        }
    }
}
