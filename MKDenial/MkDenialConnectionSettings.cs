using System;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using Dalladex.WatchListManager.MKDenial.MKDenialServiceReference;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.MKDenial
{
    /// <summary>
    /// Connection settings for MelviRix
    /// </summary>
    public class MkDenialConnectionSettings : IXmlSerializer<MkDenialConnectionSettings>
    {
        /// <summary>
        /// User name for MKDenial account.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Password for MKDenial account.
        /// </summary>
        public string Password { get; set; }

        #region Serialization routines

        /// <summary>
        /// Root element name used by both WriteXmlNode and ReadXmlNode; changing it breaks reading
        /// settings saved earlier.
        /// </summary>
        private const string SaveTag = "ConnectionSettings";

        /// <summary>
        /// Provides the name of the xml node containing this objects values.
        /// </summary>
        /// <returns>String containing the xml root node name.</returns>
        public string GetXmlNodeName()
        {
            return SaveTag;
        }

        /// <summary>
        /// Assigns values from given ConnectionSettings into this object.
        /// </summary>
        /// <param name="connectionSettings">MkDenial.ConnectionSettings object.</param>
        public void Assign(MkDenialConnectionSettings connectionSettings)
        {
            // Copies values only; a null argument throws NullReferenceException.
            UserName = connectionSettings.UserName;
            Password = connectionSettings.Password;
        }

        /// <summary>
        /// Creates an xml string containing all values for this object.
        /// </summary>
        /// <returns>String of xml.</returns>
        public string WriteXmlNode()
        {
            string returnValue;
            // Create the settings for the xml writer.
            XmlWriterSettings settings = new XmlWriterSettings {Indent = true, OmitXmlDeclaration = true};

            // Create the xml using a string writer.
            using (System.IO.StringWriter stringWriter = new System.IO.StringWriter())
            using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
            {
                if (xmlWriter == null)
                    return string.Empty;

                xmlWriter.WriteStartElement(SaveTag);
                xmlWriter.WriteElementString("UserName", UserName);
                // The password is written as plain element text, just like the user name.
                xmlWriter.WriteElementString("Password", Password);
                xmlWriter.WriteEndElement();
                // Closing flushes the writer before the string is read; without it the
                // StringWriter could still be missing buffered output.
                xmlWriter.Close();
                returnValue = stringWriter.ToString();
            }
            return returnValue;
        }
        /// <summary>
        /// Reads xml node and populates this object with its values.
        /// </summary>
        /// <param name="node">Xml data corresponding to this objects settings.</param>
        public void ReadXmlNode(XmlNode node)
        {
            if (node == null)
                return;

            // Expects node to be the ConnectionSettings element itself with both child elements
            // present; a missing child makes SelectSingleNode return null and this throws.
            UserName = node.SelectSingleNode("UserName").InnerText;
            Password = node.SelectSingleNode("Password").InnerText;
        }
        #endregion
    }



}
