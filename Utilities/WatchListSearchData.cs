using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Dalladex.WatchListManager.Utilities
{
    /// <summary>
    /// Two groups of search criteria; a record matches when every criterion of either group
    /// holds. In each pair Name is the watch-list field and Value the visitor field, until
    /// LoadSearchData replaces Value by the visitor's data.
    /// </summary>
    public class WatchListSearchData
    {
        #region Constants
        private const string SaveTag = "SearchData";
        #endregion

        #region Public Members
        public List<NameValuePair> SearchCriteria1 { get; set; }
        public List<NameValuePair> SearchCriteria2 { get; set; }
        #endregion

        public WatchListSearchData()
        {
            SearchCriteria1 = new List<NameValuePair>();
            SearchCriteria2 = new List<NameValuePair>();
        }

        #region IXmlSerializer Members
        public string GetXmlNodeName()
        {
            return SaveTag;
        }

        /// <summary>
        /// Copies the pairs themselves, so loading a record into this object leaves the source's
        /// pairs unchanged.
        /// </summary>
        public void Assign(WatchListSearchData searchData)
        {
            SearchCriteria1 = CopyList(searchData.SearchCriteria1);
            SearchCriteria2 = CopyList(searchData.SearchCriteria2);
        }

        public string WriteXmlNode()
        {
            using (StringWriter sw = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                using (XmlWriter xsw = XmlWriter.Create(sw, settings))
                {
                    xsw.WriteStartElement(SaveTag);
                    WriteCriteria(xsw, "SearchCriteria1", SearchCriteria1);
                    WriteCriteria(xsw, "SearchCriteria2", SearchCriteria2);
                    xsw.WriteEndElement();
                }
                return sw.ToString();
            }
        }

        public void ReadXmlNode(XmlNode node)
        {
            if (node == null)
                return;

            SearchCriteria1 = ReadCriteria(node.SelectSingleNode("SearchCriteria1"));
            SearchCriteria2 = ReadCriteria(node.SelectSingleNode("SearchCriteria2"));
        }
        #endregion

        #region Search Methods
        /// <summary>
        /// The distinct visitor fields that the criteria name.
        /// </summary>
        public List<string> GetUniqueCriteriaValueList()
        {
            List<string> result = new List<string>();
            foreach (NameValuePair pair in AllPairs())
            {
                if (!string.IsNullOrEmpty(pair.Value) && !result.Contains(pair.Value))
                    result.Add(pair.Value);
            }
            return result;
        }

        /// <summary>
        /// Replaces each Value, a visitor field name, by that field's text in the record
        /// &lt;Record&gt;&lt;Field Name="LastName"&gt;Smith&lt;/Field&gt;&lt;/Record&gt;. A field the record
        /// lacks gives an empty value, which the searches leave out.
        /// </summary>
        public void LoadSearchData(XmlDocument recordData)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlNode field in recordData.SelectNodes("/Record/Field"))
                fields[field.Attributes["Name"].Value] = field.InnerText;

            foreach (NameValuePair pair in AllPairs())
            {
                string value;
                pair.Value = !string.IsNullOrEmpty(pair.Value) && fields.TryGetValue(pair.Value, out value) ? value : string.Empty;
            }
        }

        /// <summary>
        /// True when at least one watch-list field has a visitor field mapped to it.
        /// </summary>
        public bool AreWatchListFieldsMapped()
        {
            foreach (NameValuePair pair in AllPairs())
            {
                if (!string.IsNullOrEmpty(pair.Name) && !string.IsNullOrEmpty(pair.Value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// False when a visitor field is chosen without a watch-list field, or when one group maps
        /// two visitor fields to the same watch-list field.
        /// </summary>
        public bool AreFieldMappingsValid()
        {
            return IsGroupValid(SearchCriteria1) && IsGroupValid(SearchCriteria2);
        }
        #endregion

        #region Helper Methods
        private IEnumerable<NameValuePair> AllPairs()
        {
            foreach (NameValuePair pair in SearchCriteria1)
                yield return pair;
            foreach (NameValuePair pair in SearchCriteria2)
                yield return pair;
        }

        private static bool IsGroupValid(List<NameValuePair> criteria)
        {
            List<string> names = new List<string>();
            foreach (NameValuePair pair in criteria)
            {
                if (string.IsNullOrEmpty(pair.Value))
                    continue;
                if (string.IsNullOrEmpty(pair.Name) || names.Contains(pair.Name))
                    return false;
                names.Add(pair.Name);
            }
            return true;
        }

        private static List<NameValuePair> CopyList(List<NameValuePair> source)
        {
            List<NameValuePair> result = new List<NameValuePair>();
            foreach (NameValuePair pair in source)
                result.Add(new NameValuePair(pair.Name, pair.Value));
            return result;
        }

        private static void WriteCriteria(XmlWriter writer, string tag, List<NameValuePair> criteria)
        {
            writer.WriteStartElement(tag);
            foreach (NameValuePair pair in criteria)
            {
                writer.WriteStartElement("Criterion");
                writer.WriteAttributeString("Name", pair.Name ?? string.Empty);
                writer.WriteAttributeString("Value", pair.Value ?? string.Empty);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static List<NameValuePair> ReadCriteria(XmlNode node)
        {
            List<NameValuePair> result = new List<NameValuePair>();
            foreach (XmlNode criterion in node.SelectNodes("Criterion"))
                result.Add(new NameValuePair(criterion.Attributes["Name"].Value, criterion.Attributes["Value"].Value));
            return result;
        }
        #endregion
    }
}
