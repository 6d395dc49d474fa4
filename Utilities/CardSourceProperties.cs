using System.Collections.Generic;
using System.Xml;

namespace Dalladex.WatchListManager.Utilities
{
    /// <summary>
    /// The visitor fields the host's card source offers. The host hands them in as XML, for
    /// example &lt;CardSourceProperties&gt;&lt;Field Name="LastName" /&gt;&lt;/CardSourceProperties&gt;.
    /// </summary>
    public class CardSourceProperties
    {
        public List<string> CardSourceDatabaseFields { get; private set; }

        public CardSourceProperties()
        {
            CardSourceDatabaseFields = new List<string>();
        }

        public void Assign(CardSourceProperties cardSourceProperties)
        {
            CardSourceDatabaseFields = new List<string>(cardSourceProperties.CardSourceDatabaseFields);
        }

        /// <summary>
        /// Replaces the fields by the Name of each Field element below node.
        /// </summary>
        public void ReadXmlNode(XmlNode node)
        {
            CardSourceDatabaseFields.Clear();
            foreach (XmlNode field in node.SelectNodes("Field"))
                CardSourceDatabaseFields.Add(field.Attributes["Name"].Value);
        }
    }
}
