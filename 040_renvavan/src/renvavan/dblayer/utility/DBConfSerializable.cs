/*
 * Wraps a list of DBConfiguration entries so XmlSerializer can write and read it as one XML
 * document.
 */
namespace renvavan.dblayer.utility
{
    using renvavan.dblayer.config;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	public class DBConfSerializable
	{
		[XmlArray, XmlArrayItem(typeof(DBConfiguration))]
		public List<DBConfiguration> configs;
	}
}
