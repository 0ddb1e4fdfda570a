namespace ZALLAFEN.WebApp.ClientManager.CloudServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CloudServices.ClientServiceSoap")]
    public interface ClientServiceSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/AttachComputer", ReplyAction="http://tempuri.org/ClientServiceSoap/AttachComputerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/AttachComputerDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        void AttachComputer(System.Guid uniqueId, string password, string computerName, string publicKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/AttachImagedComputer", ReplyAction="http://tempuri.org/ClientServiceSoap/AttachImagedComputerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/AttachImagedComputerDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        void AttachImagedComputer(System.Guid uniqueId, string password, string computerName, string publicKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/DetachComputer", ReplyAction="http://tempuri.org/ClientServiceSoap/DetachComputerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/DetachComputerDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        void DetachComputer(System.Guid uniqueId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/AttachServer", ReplyAction="http://tempuri.org/ClientServiceSoap/AttachServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/AttachServerDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        void AttachServer(System.Guid uniqueId, string password, string serverName, string publicKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/AttachImagedServer", ReplyAction="http://tempuri.org/ClientServiceSoap/AttachImagedServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/AttachImagedServerDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        void AttachImagedServer(System.Guid uniqueId, string password, string serverName, string publicKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/DetachServer", ReplyAction="http://tempuri.org/ClientServiceSoap/DetachServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/DetachServerDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
        void DetachServer(System.Guid uniqueId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/SyncComputerHardwareProfile", ReplyAction="http://tempuri.org/ClientServiceSoap/SyncComputerHardwareProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/SyncComputerHardwareProfileDomainServiceFault" +
            "", Name="DomainServiceFault", Namespace="DomainServices")]
        bool SyncComputerHardwareProfile(ZALLAFEN.WebApp.ClientManager.CloudServices.HardwareSyncModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ClientServiceSoap/SyncServerHardwareProfile", ReplyAction="http://tempuri.org/ClientServiceSoap/SyncServerHardwareProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ZALLAFEN.WebApp.ClientManager.CloudServices.DomainServiceFault), Action="http://tempuri.org/ClientServiceSoap/SyncServerHardwareProfileDomainServiceFault" +
            "", Name="DomainServiceFault", Namespace="DomainServices")]
        bool SyncServerHardwareProfile(ZALLAFEN.WebApp.ClientManager.CloudServices.HardwareSyncModel model);
    }
}
