/*
 * Declares the WCF operations that a local client can call: fetching a public key, logging in and
 * out, status checks, updating or importing settings, opening support tickets and reading
 * diagnostics. The two status checks return nullable booleans, like the matching database methods.
 */
namespace ZALLAFEN.WebApp.ClientManager.Services {
    
    
    /// <summary>
    /// The service contract is the interface that is exposed to clients.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface ILocalManagementService {
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetPublicKey();
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Login(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool RemoteLogin();
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Logout();
        
        /// <summary>
        /// Null is a valid reply alongside true and false.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Nullable<bool> IsComputerActive();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Nullable<bool> IsComputerSecurityDisabled();
        
        [System.ServiceModel.OperationContractAttribute()]
        bool UpdateSettings();
        
        /// <summary>
        /// The whole import package arrives as one string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool ImportSettings(string importPackage);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool OpenSupportTicket(string subject, string message);
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetDiagnosticData();
    }
}
