// stand-in for the Prime31 Google billing plugin: the SKU data class the store's Product reads.
namespace Prime31
{
    public class GoogleSkuInfo
    {
        public string productId { get; set; }
        public string price { get; set; }
        public string priceCurrencyCode { get; set; }
    }
}
