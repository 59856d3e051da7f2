// Stand-in for the store's purchasing module (UnityEngine.Purchasing): only the types that the
// purchase handlers take. No store is rebuilt and no purchase completes here.
namespace UnityEngine.Purchasing
{
    public class Product
    {
    }

    public enum PurchaseFailureReason
    {
        Unknown,
    }
}
