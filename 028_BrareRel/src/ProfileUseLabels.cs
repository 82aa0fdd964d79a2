/*
 * A string-to-string dictionary filled in its constructor, mapping numeric code strings to
 * uppercase labels.
 */
using System;
using System.Collections.Generic;

namespace BrareRel
{
    public class ProfileUseLabels : Dictionary<String, String>
    {
        /// <summary>
        /// Uses the default ordinal string comparer, so a lookup must match the key text exactly:
        /// "8050" matches, " 8050" does not.
        /// </summary>
        public ProfileUseLabels()
            : base()
        {
            // Add throws ArgumentException on a duplicate key, so each code may appear only once;
            // several codes can still share a label, as 8149, 8150 and 8160 do, and some codes map
            // to an empty string.
            Add("8050", "TELAIO");
            Add("8060", "MONTANTE_2");
            Add("8070", "TRAVERSO_2");
            Add("8080", "CAMBIO_BATTUTA_2");
            Add("8090", "APRIBILE");
            Add("8100", "");
            Add("8110", "FASCIA");
            Add("8120", "ZOCCOLO");
            Add("8130", "SOGLIA_2");
            Add("8149", "RIPORTO_CENTRALE");
            Add("8180", "FERMAVETRO");
            Add("8150", "RIPORTO_CENTRALE");
            Add("8160", "RIPORTO_CENTRALE");
            Add("8170", "PROFILO_MULTIUSO");
            Add("8190", "COMPENSATORE");
            Add("8210", "");
            Add("8280", "GUIDA");
            Add("8240", "");
            Add("8260", "SOTTO_ZOCCOLO_2");
            Add("8290", "");
            Add("8300", "OVALINA_O_DOGA");
            Add("8370", "");
            Add("8380", "");


            //usati per dimissionamento in cutting macrotelai
            Add("8781", "CM_COPRIFILO");
            Add("8782", "CM_COMPENSATORE_TELAIO");
            Add("8784", "CM_GUIDA_TAPP_SX");
            Add("8785", "CM_GUIDA_TAPP_DX");
            Add("8786", "CM_GUIDA_TAPP_CT");
            Add("8787", "CM_MACRO_GUIDA_TAPP_CT");
        }
    }
}
