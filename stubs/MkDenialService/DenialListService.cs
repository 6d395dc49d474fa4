// Stand-in for the MK Denial denied-party list service (DPLv2), which is on the internet and
// can't be had here. It answers SearchDpl, the one operation the Watch List Manager calls, under
// the same contract namespace, name and actions, with the project's data contracts, and searches
// a small list read from a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Regex = System.Text.RegularExpressions.Regex;
using Dalladex.WatchListManager.MKDenial.MKDenialServiceReference;

namespace MkDenialService
{
    [ServiceContract(Namespace = "https://www.mkdenial.com/contract", Name = "DPLv2")]
    public interface IDeniedPartyList
    {
        [OperationContract(Action = "https://www.mkdenial.com/contract/DPLv2/SearchDpl", ReplyAction = "https://www.mkdenial.com/contract/DPLv2/SearchDplResponse")]
        DPLv2Report SearchDpl(DPLv2Credentials credentials, Search request);
    }

    // Under Mono a fault's reason reaches the client only with IncludeExceptionDetailInFaults.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class DenialListService : IDeniedPartyList
    {
        private readonly List<DPLv2Entry> _entries;
        private readonly string _userName;
        private readonly string _password;

        /// <summary>
        /// Reads the list: one entry a line, tab separated as IDNUM, Name, Street, City, State,
        /// Country, Code, Notes; blank lines and lines starting with # are skipped.
        /// </summary>
        public DenialListService(string listPath, string userName, string password)
        {
            _userName = userName;
            _password = password;
            _entries = File.ReadAllLines(listPath)
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split('\t'))
                .Select(f => new DPLv2Entry { IDNUM = int.Parse(f[0]), Name = f[1], Street = f[2], City = f[3], State = f[4], Country = f[5], Code = f[6], Notes = f[7] })
                .ToList();
        }

        /// <summary>
        /// Hosts the service over BasicHttpBinding at address and opens it.
        /// </summary>
        public static ServiceHost Open(Uri address, string listPath, string userName, string password)
        {
            ServiceHost host = new ServiceHost(new DenialListService(listPath, userName, password));
            host.AddServiceEndpoint(typeof(IDeniedPartyList), new BasicHttpBinding(), address);
            host.Open();
            return host;
        }

        public DPLv2Report SearchDpl(DPLv2Credentials credentials, Search request)
        {
            if (credentials == null || credentials.Username != _userName || credentials.Password != _password)
            {
                Console.WriteLine("SearchDpl: refused the login of " + (credentials == null ? "nobody" : credentials.Username));
                throw new FaultException("Invalid user name or password.");
            }

            DPLv2Entry[] hits = _entries.Where(entry => Joins(request.Connect, request.Groups ?? new Group[0],
                group => Joins(group.Connect, group.Matches ?? new Match[0], match => IsMatch(entry, match)))).ToArray();
            Console.WriteLine("SearchDpl: " + hits.Length + " hit(s) for " + credentials.Username);
            return new DPLv2Report { Hits = hits };
        }

        /// <summary>
        /// "and" needs every item to hold, "or" any; no items never match.
        /// </summary>
        private static bool Joins<T>(ConnectType connect, T[] items, Func<T, bool> holds)
        {
            if (items.Length == 0)
                return false;
            return connect == ConnectType.and ? items.All(holds) : items.Any(holds);
        }

        /// <summary>
        /// Is: the whole field equals the keyword. IsSimilarTo by Word: every word of the keyword
        /// is among the field's words; by Phrase: the field contains the keyword. Case and
        /// punctuation don't count.
        /// </summary>
        private static bool IsMatch(DPLv2Entry entry, Match match)
        {
            string field = Normalize(FieldValue(entry, match.Field));
            string keyword = Normalize(match.Keyword);
            if (keyword.Length == 0)
                return false;
            if (match.Type == MatchType.Is)
                return field == keyword;
            if (match.Scope == MatchScope.Word)
            {
                string[] words = field.Split(' ');
                return keyword.Split(' ').All(words.Contains);
            }
            return field.Contains(keyword);
        }

        private static string Normalize(string text)
        {
            return Regex.Replace((text ?? string.Empty).ToLowerInvariant(), @"[^\p{L}\p{N}]+", " ").Trim();
        }

        private static string FieldValue(DPLv2Entry entry, FieldType field)
        {
            switch (field)
            {
                case FieldType.IDNUM: return entry.IDNUM.ToString();
                case FieldType.Name: return entry.Name;
                case FieldType.Street: return entry.Street;
                case FieldType.City: return entry.City;
                case FieldType.State: return entry.State;
                case FieldType.Country: return entry.Country;
                case FieldType.Code: return entry.Code;
                default: return entry.Notes;
            }
        }
    }
}
