/*
 * Callbacks for consuming a purchased product; success and failure both receive the transaction
 * involved.
 */
namespace Branono
{    
    public interface IInAppPurchaseConsumeProductDelegate 
    {    
        // PUBLIC METHODS ===================================================
        void ConsumeSucceeded(InAppPurchaseTransaction transaction);
        
        void ConsumeFailed(InAppPurchaseTransaction transaction);
        // ==================================================================
    }
}
