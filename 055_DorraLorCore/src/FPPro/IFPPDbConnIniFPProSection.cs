/*
 * Exposes a single read-write connection string for a settings section.
 */
using System.Windows.Forms;

namespace DorraLor.Core.FPPro
{
    public interface IFPPDbConnIniFPProSection
    {
        string ConnectionString { get; set; }
    }
}
