/*
 * Store service contract. Setup takes the product identifiers, Initialize starts the service, and
 * products are exposed both as a list and as a dictionary keyed by string. Purchase accepts either
 * an id or a product. Outcomes go to three settable delegates for product loading, buying and
 * consuming. Pending transactions sit in a container that the service loads, saves, validates and
 * closes by transaction id.
 */
using System.Collections.Generic;

namespace Branono
{    
    public interface IInAppPurchaseService 
    {    
        // RETURN PARAMETERS ================================================
        List<InAppPurchaseProduct> ProductsList { get; }

        Dictionary<string, InAppPurchaseProduct> ProductsDict { get; }
        
        float AppleRate { get; }

        float EuroRate { get; }

        IInAppPurchaseGetProductsDelegate GetProductsDelegate { get; set; }

        IInAppPurchaseBuyProductDelegate BuyProductDelegate { get; set; }

        IInAppPurchaseConsumeProductDelegate ConsumeProductDelegate { get; set; }
        // ==================================================================

        InAppPurchaseTransactionsContainer PendingTransactions { get; }

        /// <summary>
        /// Setup and initialization each report completion through their own read-only flag.
        /// </summary>
        bool IsSetupDone { get; }
        
        // PUBLIC METHODS ===================================================
        void Setup(string[] productIdentifiers);
        
        bool IsInitializationDone { get; }
        
        // Basic methods, any service should implements
        void Initialize();

        void LoadPendingTransactions();
        
        void SavePendingTransactions();
        
        void ValidatePendingTransactions();
        
        void GetProductsInformations();
        
        void Purchase(string productId);

        void Purchase(InAppPurchaseProduct product);

        void Restore();

        // Product Tools
        InAppPurchaseProduct getProduct(string productIdentifier);
        
        // Consume for iOS, If not, Never call Consume, only Set the transaction done
        void Consume(InAppPurchaseTransaction transaction);
        
        // Native iOS validation for Apple
        void ValidatePurchase(string transactionId);
        
        /// <summary>
        /// ClosePendingTransaction and ValidatePurchase identify a transaction by its id string,
        /// unlike Consume, which takes the whole transaction object.
        /// </summary>
        void ClosePendingTransaction(string transactionId);
        
        void PurchaseDone();
        // ==================================================================
    }
}
