/*
 * What every store service shares: the products, the delegates, the pending transactions, and the
 * store's answers, which arrive as messages on this component and go on to the delegates.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono
{
	/// <summary>
	/// Subclasses make the store calls. The answer methods below are reached by name as messages,
	/// so their names must stay as the store side sends them.
	/// </summary>
	public abstract class InAppPurchaseServiceBase : MonoBehaviour, IInAppPurchaseService
	{
		/// <summary>
		/// Made on first use by PendingTransactions. The container loads its saved list in its
		/// constructor.
		/// </summary>
		private InAppPurchaseTransactionsContainer pendingTransactions;

		/// <summary>
		/// Each product answer replaces both collections, so a reference taken earlier keeps the
		/// old ones.
		/// </summary>
		public List<InAppPurchaseProduct> ProductsList { get; protected set; } = new List<InAppPurchaseProduct>();
		public Dictionary<string, InAppPurchaseProduct> ProductsDict { get; protected set; } = new Dictionary<string, InAppPurchaseProduct>();
		public float AppleRate { get { return 1; } }
		public float EuroRate { get { return 1; } }

		public IInAppPurchaseGetProductsDelegate GetProductsDelegate { get; set; }
		public IInAppPurchaseBuyProductDelegate BuyProductDelegate { get; set; }
		public IInAppPurchaseConsumeProductDelegate ConsumeProductDelegate { get; set; }

		public InAppPurchaseTransactionsContainer PendingTransactions
		{
			get { return pendingTransactions ?? (pendingTransactions = new InAppPurchaseTransactionsContainer()); }
		}

		public bool IsSetupDone { get; protected set; }
		public bool IsInitializationDone { get; protected set; }

		public abstract void Setup(string[] productIdentifiers);
		public abstract void Initialize();
		public abstract void GetProductsInformations();
		public abstract void Purchase(string productId);
		public abstract void Purchase(InAppPurchaseProduct product);
		public abstract void Restore();
		public abstract void Consume(InAppPurchaseTransaction transaction);
		public abstract void ValidatePurchase(string transactionId);
		public abstract void PurchaseDone();

		public void LoadPendingTransactions()
		{
			PendingTransactions.Load();
		}

		public void SavePendingTransactions()
		{
			PendingTransactions.Save();
		}

		public void ValidatePendingTransactions()
		{
			// ToArray copies the list because a subclass's ValidatePurchase may close
			// transactions, which would change the list while it is being walked.
			foreach (InAppPurchaseTransaction transaction in PendingTransactions.Transactions.ToArray())
			{
				ValidatePurchase(transaction.Id);
			}
		}

		public void ClosePendingTransaction(string transactionId)
		{
			// The removal is saved at once, so a closed transaction does not come back on the next
			// run.
			PendingTransactions.Remove(transactionId);
			PendingTransactions.Save();
		}

		public InAppPurchaseProduct getProduct(string productIdentifier)
		{
			InAppPurchaseProduct product;
			// Unknown ids give null. A null id throws, as Dictionary does.
			return ProductsDict.TryGetValue(productIdentifier, out product) ? product : null;
		}

		protected void PurchaseValidationSucceeded(string transactionId)
		{
			// The delegate gets null when the id is not pending.
			BuyProductDelegate?.PurchaseValidationSucceeded(PendingTransactions.Get(transactionId));
		}

		// STORE ANSWERS (messages) =============================================
		public void OnInitializationSucceeded(string message)
		{
			IsInitializationDone = true;
		}

		public void OnProductsInformations(string json)
		{
			// When the JSON does not parse, the failure is reported and the old product lists
			// stay.
			JSONArray products = JSONArray.Parse(json);
			if (products == null)
			{
				GetProductsDelegate?.ProductsLoadFailed();
				return;
			}

			// With duplicate ids, the list keeps both products and the dictionary keeps the last.
			ProductsList = new List<InAppPurchaseProduct>();
			ProductsDict = new Dictionary<string, InAppPurchaseProduct>();
			foreach (JSONValue value in products)
			{
				InAppPurchaseProduct product = new InAppPurchaseProduct {
					ProductIdentifier = value.Obj.GetString("productId"),
					Title = value.Obj.GetString("title"),
					Description = value.Obj.GetString("description"),
					Price = value.Obj.GetString("price"),
					PriceAmountMicros = (long)value.Obj.GetNumber("price_amount_micros"),
					CurrencyCode = value.Obj.GetString("price_currency_code")
				};
				ProductsList.Add(product);
				ProductsDict[product.ProductIdentifier] = product;
			}
			// The delegate is told only after both collections are filled.
			GetProductsDelegate?.ProductsLoadSucceeded(ProductsList);
		}

		public void OnPurchaseSucceeded(string json)
		{
			// When the JSON does not parse, nothing is stored and the purchase is reported failed.
			JSONObject answer = JSONObject.Parse(json);
			if (answer == null)
			{
				BuyProductDelegate?.PurchaseFailed();
				return;
			}

			InAppPurchaseTransaction transaction = new InAppPurchaseTransaction();
			transaction.FromJson(answer);
			PendingTransactions.Add(transaction);
			// The transaction is saved before the delegate hears of it, so if the run stops here
			// it is still pending for ValidatePendingTransactions next time.
			PendingTransactions.Save();
			BuyProductDelegate?.PurchaseSucceeded(transaction);
		}

		public void OnPurchaseFailed(string productId)
		{
			BuyProductDelegate?.PurchaseFailed();
		}

		public void OnConsumeSucceeded(string receipt)
		{
			// When no pending transaction has that receipt, the one made in its place has a null
			// Id. Closing it then removes only entries whose Id is null, and success is still
			// reported.
			InAppPurchaseTransaction transaction = PendingOfReceipt(receipt);
			ClosePendingTransaction(transaction.Id);
			ConsumeProductDelegate?.ConsumeSucceeded(transaction);
		}

		public void OnConsumeFailed(string receipt)
		{
			ConsumeProductDelegate?.ConsumeFailed(PendingOfReceipt(receipt));
		}
		// ======================================================================

		// The pending transaction of that receipt, or one holding only the receipt when none is.
		private InAppPurchaseTransaction PendingOfReceipt(string receipt)
		{
			// This takes the first pending transaction whose receipt matches.
			return PendingTransactions.Transactions.Find(t => t.Receipt == receipt) ?? new InAppPurchaseTransaction { Receipt = receipt };
		}
	}
}
