using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.FirstAdvantage
{
    /// <summary>
    /// Criteria for First Advantage, in the shape every watch list shares.
    /// </summary>
    public class FirstAdvantageSearchData : WatchListSearchData
    {
    }

    /// <summary>
    /// The First Advantage account and which visitor fields map to which of its fields. The
    /// plug-in has no First Advantage search; these settings are only kept. The account is a user
    /// name and password saved as MK Denial's is, so it uses the same settings class.
    /// </summary>
    public class FirstAdvantageSetup : WatchListSetup<MkDenialConnectionSettings, FirstAdvantageSearchData>
    {
        private const string SaveTag = "FirstAdvantageSetup";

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

    public static class ShowDialogs
    {
        /// <summary>
        /// Edits the account in the login form MK Denial's account uses.
        /// </summary>
        public static bool ShowFirstAdvantageConfigurationDialog(MkDenialConnectionSettings connectionSettings)
        {
            return MKDenial.ShowDialogs.ShowAccountDialog("First Advantage Account", connectionSettings);
        }
    }
}
