namespace ZALLAFEN.WebApp.ClientManager.CloudAuthentication {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DomainOperation", Namespace="DomainServices")]
    public enum DomainOperation {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Query = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Insert = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invoke = 6,
    }
}
