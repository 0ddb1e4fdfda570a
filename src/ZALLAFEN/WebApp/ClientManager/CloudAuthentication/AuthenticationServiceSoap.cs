namespace ZALLAFEN.WebApp.ClientManager.CloudAuthentication {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CloudAuthentication.AuthenticationServiceSoap")]
    public interface AuthenticationServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticationServiceSoap/Login", ReplyAction="http://tempuri.org/AuthenticationServiceSoap/LoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudAuthentication.DomainServiceFault), Action="http://tempuri.org/AuthenticationServiceSoap/LoginDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        ZALLAFEN.WebApp.ClientManager.CloudAuthentication.QueryResultOfUser Login(string userName, string password, bool isPersistent, string customData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticationServiceSoap/Logout", ReplyAction="http://tempuri.org/AuthenticationServiceSoap/LogoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudAuthentication.DomainServiceFault), Action="http://tempuri.org/AuthenticationServiceSoap/LogoutDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        ZALLAFEN.WebApp.ClientManager.CloudAuthentication.QueryResultOfUser Logout();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticationServiceSoap/GetUser", ReplyAction="http://tempuri.org/AuthenticationServiceSoap/GetUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudAuthentication.DomainServiceFault), Action="http://tempuri.org/AuthenticationServiceSoap/GetUserDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        ZALLAFEN.WebApp.ClientManager.CloudAuthentication.QueryResultOfUser GetUser();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AuthenticationServiceSoap/SubmitChanges", ReplyAction="http://tempuri.org/AuthenticationServiceSoap/SubmitChangesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudAuthentication.DomainServiceFault), Action="http://tempuri.org/AuthenticationServiceSoap/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        System.Collections.Generic.List<ChangeSetEntry> SubmitChanges(System.Collections.Generic.List<ChangeSetEntry> changeSet);
    }
}
