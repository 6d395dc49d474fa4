using System.IO;
using System.Xml;

namespace Dalladex.WatchListManager.Utilities
{
    /// <summary>
    /// The connection settings and search data of one watch list, saved as an XML element named
    /// by GetXmlNodeName that holds both settings' own elements.
    /// </summary>
    public abstract class WatchListSetup<TConnectionSettings, TSearchData> : IWatchListSetup, IXmlSerializer<IWatchListSetup>
        where TConnectionSettings : IXmlSerializer<TConnectionSettings>, new()
        where TSearchData : WatchListSearchData, new()
    {
        #region Public Members
        public TConnectionSettings ConnectionSettings { get; set; }
        public TSearchData SearchData { get; set; }
        #endregion

        protected WatchListSetup()
        {
            ConnectionSettings = new TConnectionSettings();
            SearchData = new TSearchData();
        }

        public abstract bool AreConnectionSettingsConfigured();

        #region IXmlSerializer Members
        public abstract string GetXmlNodeName();

        /// <summary>
        /// The source must be a setup of the same class, or the cast throws.
        /// </summary>
        public void Assign(IWatchListSetup watchListSetup)
        {
            WatchListSetup<TConnectionSettings, TSearchData> source = (WatchListSetup<TConnectionSettings, TSearchData>)watchListSetup;
            ConnectionSettings.Assign(source.ConnectionSettings);
            SearchData.Assign(source.SearchData);
        }

        public string WriteXmlNode()
        {
            using (StringWriter sw = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                using (XmlWriter xsw = XmlWriter.Create(sw, settings))
                {
                    xsw.WriteStartElement(GetXmlNodeName());
                    xsw.WriteRaw(ConnectionSettings.WriteXmlNode());
                    xsw.WriteRaw(SearchData.WriteXmlNode());
                    xsw.WriteEndElement();
                }
                return sw.ToString();
            }
        }

        /// <summary>
        /// A null node leaves the settings unchanged.
        /// </summary>
        public void ReadXmlNode(XmlNode node)
        {
            if (node == null)
                return;

            ConnectionSettings.ReadXmlNode(node.SelectSingleNode(ConnectionSettings.GetXmlNodeName()));
            SearchData.ReadXmlNode(node.SelectSingleNode(SearchData.GetXmlNodeName()));
        }
        #endregion
    }
}
