namespace Dalladex.WatchListManager.Utilities
{
    /// <summary>
    /// A name and its value, as text. Combo boxes list these items, so ToString gives the Name.
    /// </summary>
    public class NameValuePair
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public NameValuePair()
        {
        }

        public NameValuePair(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
