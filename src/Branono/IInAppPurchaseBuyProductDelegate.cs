/*
 * Purchase callbacks: success and validation success or failure each receive the transaction,
 * while PurchaseFailed receives nothing, so a failed purchase gives no transaction to inspect.
 */
namespace Branono
{    
    public interface IInAppPurchaseBuyProductDelegate 
    {    
        // PUBLIC METHODS ===================================================
        void PurchaseSucceeded(InAppPurchaseTransaction transaction);
        
        void PurchaseValidationSucceeded(InAppPurchaseTransaction transaction);
        
        void PurchaseValidationFailed(InAppPurchaseTransaction transaction);

        void PurchaseFailed();
        // ==================================================================
    }
}
