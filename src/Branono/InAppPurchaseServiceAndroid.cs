/*
 * Drives Android in-app purchases through a Java UnityBindings object. Setup must run first: it
 * stores the product ids and creates the Java object that every later call uses.
 */
using UnityEngine;

namespace Branono
{
	public class InAppPurchaseServiceAndroid : InAppPurchaseServiceBase
	{		
		private AndroidJavaObject _unityBindings;
		private string[] skus;
		
		#region Constructors
		
		public InAppPurchaseServiceAndroid() { }
		
		#endregion
		
		public override void Setup(string[] productIdentifiers) 
		{
			// Repeat calls return early, so the first id list stays in use.
			if(IsSetupDone) return;
			skus = productIdentifiers;
			// get java object (JNI)
			_unityBindings = new AndroidJavaObject("com.branono.services.inapp.UnityBindings");
			IsSetupDone = true;
		}
		
		public override void Initialize() 
		{
			if(IsInitializationDone) return;
			_unityBindings.Call("initialize", string.Empty, true);
		}
		
		public override void GetProductsInformations() 
		{
			// Requests details for the ids stored by Setup, passing an empty array as the second
			// argument.
			_unityBindings.Call("getProductsInformations", skus, new string[0]);
		}
		
		public override void Purchase(string productId) 
		{
			_unityBindings.Call("purchase", productId);
		}
		
		public override void Purchase (InAppPurchaseProduct product) 
		{		
			Purchase(product.ProductIdentifier);
		}
		
		public override void Restore() 
		{
		}
		
		public override void Consume(InAppPurchaseTransaction transaction)
		{
			_unityBindings.Call("consume", transaction.Receipt, transaction.Signature);			
		}		
		
		public override void ValidatePurchase(string transactionId) 
		{
			// Reports the transaction as validated right away, with no native call.
			PurchaseValidationSucceeded(transactionId);
		}
		
		public override void PurchaseDone() {}
	}
}
