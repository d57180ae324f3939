/*
 * The transactions bought but not yet closed, kept in a storage between runs.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Branono
{
	/// <summary>
	/// The in-memory list is changed by Add and Remove alone. Only Save writes it, whole, to
	/// storage.
	/// </summary>
	public class InAppPurchaseTransactionsContainer
	{
		/// <summary>
		/// This is the file in-app-purchase-transactions.json under persistentDataPath.
		/// </summary>
		private IStorage storage = StorageFactory.createPersistentData("in-app-purchase-transactions");

		public InAppPurchaseTransactionsContainer()
		{
			Load();
		}

		public List<InAppPurchaseTransaction> Transactions { get; private set; }

		public void Add(InAppPurchaseTransaction transaction)
		{
			// Removing first keeps at most one entry per Id. A re-added transaction moves to the
			// end.
			Remove(transaction.Id);
			Transactions.Add(transaction);
		}

		public void Remove(string transactionId)
		{
			Transactions.RemoveAll(t => t.Id == transactionId);
		}

		public InAppPurchaseTransaction Get(string transactionId)
		{
			return Transactions.Find(t => t.Id == transactionId);
		}

		public bool Load()
		{
			// The list is reset first, so a missing or unreadable file leaves it empty.
			Transactions = new List<InAppPurchaseTransaction>();
			bool loaded = storage.Load();
			JSONArray list = storage.JsonData.GetArray("transactions");
			if (list != null)
			{
				foreach (JSONValue value in list)
				{
					InAppPurchaseTransaction transaction = new InAppPurchaseTransaction();
					transaction.FromJson(value.Obj);
					Transactions.Add(transaction);
				}
			}
			// The result tells whether the file parsed, not whether it held any transactions.
			return loaded;
		}

		public bool Save()
		{
			JSONArray list = new JSONArray();
			foreach (InAppPurchaseTransaction transaction in Transactions)
			{
				list.Add(transaction.ToJson());
			}
			// The whole list is written under "transactions" each time.
			storage.JsonData.Add("transactions", list);
			return storage.Save();
		}
	}
}
