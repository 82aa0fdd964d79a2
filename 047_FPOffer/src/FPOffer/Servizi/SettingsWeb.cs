/*
 * Holds a WCF HTTP address that XmlSerializer reads and writes as an XML attribute.
 */
using System.Xml.Serialization;

namespace FPOffer.Servizi
{
    /// <summary>
    /// Impostazioni Web
    /// </summary>
    public class SettingsWeb
    {
        private string _addressHttpWCF;

        public SettingsWeb()
        {
        }

        [XmlAttribute]
        public string AddressHttpWCF
        {
            get { return _addressHttpWCF; }
            set { _addressHttpWCF = value; }
        }
    }
}
