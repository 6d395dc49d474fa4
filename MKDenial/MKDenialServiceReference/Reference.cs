namespace Dalladex.WatchListManager.MKDenial.MKDenialServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectType", Namespace="https://www.mkdenial.com/types")]
    public enum ConnectType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        @and = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        @or = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldType", Namespace="https://www.mkdenial.com/types")]
    public enum FieldType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Street = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        City = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        State = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Country = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Code = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Notes = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IDNUM = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.mkdenial.com/contract", ConfigurationName="MKDenialServiceReference.DPLv2")]
    public interface DPLv2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/GetEntry", ReplyAction="https://www.mkdenial.com/contract/DPLv2/GetEntryResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Entry GetEntry(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, int idnum);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/LastUpdate", ReplyAction="https://www.mkdenial.com/contract/DPLv2/LastUpdateResponse")]
        System.DateTime LastUpdate(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/SearchDpl", ReplyAction="https://www.mkdenial.com/contract/DPLv2/SearchDplResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Report SearchDpl(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.Search request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/LicenseRequired", ReplyAction="https://www.mkdenial.com/contract/DPLv2/LicenseRequiredResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.LinceseRequiredResult LicenseRequired(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, string eccn, string iso2Country);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/IsCountryEmbargoed", ReplyAction="https://www.mkdenial.com/contract/DPLv2/IsCountryEmbargoedResponse")]
        bool IsCountryEmbargoed(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, string iso2Letter);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/GetUserDetails", ReplyAction="https://www.mkdenial.com/contract/DPLv2/GetUserDetailsResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2User GetUserDetails(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/GetCodeDetails", ReplyAction="https://www.mkdenial.com/contract/DPLv2/GetCodeDetailsResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.code GetCodeDetails(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/GetCountryDetails", ReplyAction="https://www.mkdenial.com/contract/DPLv2/GetCountryDetailsResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.country GetCountryDetails(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, string countryCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/GetAliases", ReplyAction="https://www.mkdenial.com/contract/DPLv2/GetAliasesResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Entry[] GetAliases(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, int IDNUM);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/AddDynamicScreeningListEntry", ReplyAction="https://www.mkdenial.com/contract/DPLv2/AddDynamicScreeningListEntryResponse")]
        bool AddDynamicScreeningListEntry(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, string Name, string Street1, string Street2, string City, string Region, string ISO2LetterCountryCode, string UserDefinedCode, string Notes);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/GetDynamicScreeningListEntry", ReplyAction="https://www.mkdenial.com/contract/DPLv2/GetDynamicScreeningListEntryResponse")]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DynamicScreeningEntity[] GetDynamicScreeningListEntry(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/ClearMatch", ReplyAction="https://www.mkdenial.com/contract/DPLv2/ClearMatchResponse")]
        bool ClearMatch(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, int idnum, string partyName, string signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.mkdenial.com/contract/DPLv2/GroupFactory", ReplyAction="https://www.mkdenial.com/contract/DPLv2/GroupFactoryResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DynamicScreeningEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DynamicScreeningEntity[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(country))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DPLv2Report))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DPLv2Entry[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GroupFilterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Match))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LinceseRequiredResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MatchType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MatchScope))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(code))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(denial[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(denial))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DPLv2User))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DPLv2Credentials))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DPLv2Entry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DPLv2ListSource))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Search))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConnectType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Group))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Match[]))]
        Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.Group GroupFactory(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.GroupFilterType filterType, object argument);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MatchScope", Namespace="https://www.mkdenial.com/types")]
    public enum MatchScope : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Word = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Phrase = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MatchType", Namespace="https://www.mkdenial.com/types")]
    public enum MatchType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Is = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsSimilarTo = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DPLv2Credentials", Namespace="https://www.mkdenial.com/types")]
    public partial class DPLv2Credentials : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Search", Namespace="https://www.mkdenial.com/types")]
    public partial class Search : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.ConnectType Connect { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AlwaysIncludeUnknownCountry { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExcludeCommonWords { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.Group[] Groups { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Group", Namespace="https://www.mkdenial.com/types")]
    public partial class Group : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.Match[] Matches { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.ConnectType Connect { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Match", Namespace="https://www.mkdenial.com/types")]
    public partial class Match : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.FieldType Field { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Keyword { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.MatchScope Scope { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Level { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.MatchType Type { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DPLv2Report", Namespace="https://www.mkdenial.com/types")]
    public partial class DPLv2Report : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Entry[] Hits { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DPLv2Entry", Namespace="https://www.mkdenial.com/types")]
    public partial class DPLv2Entry : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IDNUM { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Street { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notes { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LinceseRequiredResult", Namespace="https://www.mkdenial.com/types")]
    public partial class LinceseRequiredResult : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DPLv2User", Namespace="https://www.mkdenial.com/types")]
    public partial class DPLv2User : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="code", Namespace="https://www.mkdenial.com/types")]
    public partial class code : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="country", Namespace="https://www.mkdenial.com/types")]
    public partial class country : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DynamicScreeningEntity", Namespace="https://www.mkdenial.com/types")]
    public partial class DynamicScreeningEntity : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupFilterType", Namespace="https://www.mkdenial.com/types")]
    public partial class GroupFilterType : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="denial", Namespace="https://www.mkdenial.com/types")]
    public partial class denial : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DPLv2ListSource", Namespace="https://www.mkdenial.com/types")]
    public partial class DPLv2ListSource : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DPLv2Client : System.ServiceModel.ClientBase<Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2> {
        
        public DPLv2Client() {
        }
        
        public Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Report SearchDpl(Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.DPLv2Credentials credentials, Dalladex.WatchListManager.MKDenial.MKDenialServiceReference.Search request) {
            return base.Channel.SearchDpl(credentials, request);
        }
    }
}
