/*
 * Plain holder for one store product's details. The Android service purchases a product by its
 * ProductIdentifier alone.
 */
namespace Branono
{
	public class InAppPurchaseProduct
	{
		public string Title {get; set;}
		public string Price {get; set;}
		public long PriceAmountMicros {get; set;}
		public string CurrencyCode {get; set;}
		public string CurrencySymbol {get; set;}
		public string Description {get; set;}
		public string ProductIdentifier {get; set;}
	}
}
