using System.Collections.Generic;
using System.Windows.Forms;

namespace Dalladex.WatchListManager.Utilities
{
    /// <summary>
    /// Helpers shared by the watch-list parts for name/value lists and combo boxes.
    /// </summary>
    public static class MiscUtilities
    {
        /// <summary>
        /// Returns the Value of the first pair whose Name equals name, ignoring case, or an empty
        /// string when there is none.
        /// </summary>
        public static string GetValueFromDataPairList(List<NameValuePair> list, string name)
        {
            foreach (NameValuePair pair in list)
            {
                if (string.Compare(pair.Name, name, true) == 0)
                    return pair.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds each item that the target list does not hold yet.
        /// </summary>
        public static void AppendUniqueListItems(List<string> target, List<string> items)
        {
            foreach (string item in items)
            {
                if (!target.Contains(item))
                    target.Add(item);
            }
        }

        /// <summary>
        /// Replaces the combo's items with the given texts, so a second call does not add them
        /// twice.
        /// </summary>
        public static void FillComboBox(ComboBox comboBox, List<string> items)
        {
            comboBox.Items.Clear();
            foreach (string item in items)
                comboBox.Items.Add(item);
        }

        /// <summary>
        /// Selects the item whose text equals value; a value that is not listed clears the
        /// selection.
        /// </summary>
        public static void SelectComboBoxValue(ComboBox comboBox, string value)
        {
            comboBox.SelectedIndex = string.IsNullOrEmpty(value) ? -1 : comboBox.FindStringExact(value);
        }
    }
}
