/*
 * Builds a payment payload with "amount", "amount_euro" and "currency" keys, passing the three
 * strings through as JSON string values.
 */
using Boomlagoon.JSON;

namespace Branono
{
	public class InsightsPaymentDatasBuilder
	{
		public InsightsPaymentDatasBuilder ()
		{
		}
		
		public static JSONObject Build(string amount, string amountEuro, string currency)
		{
			return new JSONObject () {
			{"amount",new JSONValue(amount)},
			{"amount_euro",new JSONValue(amountEuro)},
			{"currency", new JSONValue(currency)}
			};
		}
	}
}
