using Soomla.Store;

// The game's store assets: the coin packs and the lifetime no-ads item sold through Soomla.
public class SoomlaStoreAssest
{
	public static VirtualItem PACK_1 = new VirtualItem("Coin Pack 1", "A pack of coins", "coin_pack_1");
	public static VirtualItem PACK_2 = new VirtualItem("Coin Pack 2", "A pack of coins", "coin_pack_2");
	public static VirtualItem PACK_3 = new VirtualItem("Coin Pack 3", "A pack of coins", "coin_pack_3");
	public static VirtualItem PACK_4 = new VirtualItem("Coin Pack 4", "A pack of coins", "coin_pack_4");
	public static VirtualItem NO_ADS_LTVG = new VirtualItem("No Ads", "No more ads", "no_ads");
}
