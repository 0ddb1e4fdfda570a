/*
 * Two custom service command codes, 150 and 151.
 */
namespace ZALLAFEN.WebApp.ClientManager.Shared {
    public enum ServiceCommands {
        ProcessAttach = 150,
        ReplicateNow = 151
    }
}
