/*
 * A store transaction: its id, the product bought, and the receipt and signature to consume it.
 */
using Boomlagoon.JSON;

namespace Branono
{
	public class InAppPurchaseTransaction : IJSONSerializable
	{
		public string Id { get; set; }
		public string ProductId { get; set; }
		public string Receipt { get; set; }
		public string Signature { get; set; }

		public JSONObject ToJson()
		{
			return new JSONObject {
				{ "id", Id ?? string.Empty },
				{ "productId", ProductId ?? string.Empty },
				{ "receipt", Receipt ?? string.Empty },
				{ "signature", Signature ?? string.Empty }
			};
		}

		public void FromJson(JSONObject json)
		{
			Id = json.GetString("id");
			ProductId = json.GetString("productId");
			Receipt = json.GetString("receipt");
			Signature = json.GetString("signature");
		}
	}
}
