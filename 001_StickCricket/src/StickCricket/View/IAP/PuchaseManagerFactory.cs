/*
 * Supplies the game's IPurchaseManager, creating a new UnityPurchaseManager on each call to
 * Create.
 */
using PriveZa.IAP;
using UnityEngine.SceneManagement;

namespace StickCricket.View.IAP {
    public static class PuchaseManagerFactory
    {
        public static IPurchaseManager Create() {
            return new UnityPurchaseManager();
        }
    }
}
