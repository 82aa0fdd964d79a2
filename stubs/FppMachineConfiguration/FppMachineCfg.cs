// Stand-in for FppMachineConfiguration.FppMachineCfg, the wrapper of the host product's native
// machine configurator. The configurator is a host program: here it opens nothing and knows no
// machines.
using System.Collections.Generic;

namespace FppMachineConfiguration
{
    public class FppMachineCfg
    {
        public FppMachineCfg()
        {
        }

        /// <summary>
        /// Opens the configurator of the work centres (nothing to open here).
        /// </summary>
        public void InitConfiguratore()
        {
        }

        /// <summary>
        /// Names of the configured machines.
        /// </summary>
        public List<string> GetMachinesBuffer()
        {
            return new List<string>();
        }

        /// <summary>
        /// Releases the configurator library.
        /// </summary>
        public void FreeLibrary()
        {
        }
    }
}
