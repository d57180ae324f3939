/*
 * Callbacks for loading product information: success delivers the product list, while failure
 * delivers nothing.
 */
using System.Collections.Generic;

namespace Branono
{    
    public interface IInAppPurchaseGetProductsDelegate 
    {    
        // PUBLIC METHODS ===================================================
        void ProductsLoadSucceeded(List<InAppPurchaseProduct> productsList);

        void ProductsLoadFailed();
        // ==================================================================
    }
}
