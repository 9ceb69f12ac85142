namespace Soomla.Store.Example
{
	/// <summary>
	/// The store's goods: the premium bundle that ExampleWindow buys and polls by its id.
	/// </summary>
	public class ExampleAssets : IStoreAssets
	{
		public const string PREMIUM_BUNDLE_ID = "bundle_item_id";

		public VirtualGood[] GetGoods()
		{
			return new VirtualGood[] { new VirtualGood("Premium", "Unlocks the premium modes", PREMIUM_BUNDLE_ID) };
		}
	}
}
