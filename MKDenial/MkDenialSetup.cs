using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.MKDenial
{
    /// <summary>
    /// Criteria for the MK Denial search, in the shape every watch list shares.
    /// </summary>
    public class MkDenialSearchData : WatchListSearchData
    {
    }

    /// <summary>
    /// The MK Denial account and which visitor fields are searched as which MK Denial fields.
    /// </summary>
    public class MkDenialSetup : WatchListSetup<MkDenialConnectionSettings, MkDenialSearchData>
    {
        private const string SaveTag = "MkDenialSetup";

        public override string GetXmlNodeName()
        {
            return SaveTag;
        }

        /// <summary>
        /// Configured when both the user name and the password are set.
        /// </summary>
        public override bool AreConnectionSettingsConfigured()
        {
            return !string.IsNullOrEmpty(ConnectionSettings.UserName) && !string.IsNullOrEmpty(ConnectionSettings.Password);
        }
    }
}
