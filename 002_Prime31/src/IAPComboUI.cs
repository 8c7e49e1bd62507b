using UnityEngine;


namespace Prime31
{
	/// <summary>
	/// The shop's link to Google billing: asks for the products, buys one by its id, and credits
	/// what the store reports paid. Ids 0 to 4 are the balloon packs, 5 removes ads.
	/// </summary>
	public class IAPComboUI : MonoBehaviour
	{
		public static IAPComboUI instance;
		static string[] skus = { "balloons_7500", "balloons_45000", "balloons_180000", "balloons_500000", "balloons_1200000", "remove_ads" };
		static int[] balloonPacks = { 7500, 45000, 180000, 500000, 1200000 };

		void Awake()
		{
			// Like InAppManager, the first instance survives scene reloads.
			if (instance != null)
			{
				Destroy(gameObject);
				return;
			}
			instance = this;
			DontDestroyOnLoad(gameObject);
			GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
			GoogleIAB.purchaseFailedEvent += purchaseFailed;
		}

		public void InitialRequest()
		{
			GoogleIAB.queryInventory(skus);
		}

		public static void purchaseProductWithId(int id)
		{
			GoogleIAB.purchaseProduct(skus[id]);
		}

		void purchaseSucceeded(string sku)
		{
			int id = System.Array.IndexOf(skus, sku);
			if (id == 5)
			{
				PlayerPrefs.SetInt("RemoveAds", 1);
			}
			else if (id >= 0)
			{
				PlayerPrefs.SetInt("TotalBalloons", PlayerPrefs.GetInt("TotalBalloons") + balloonPacks[id]);
			}
			Debug.Log("Purchase succeeded: " + sku);
		}

		void purchaseFailed(string sku, string error)
		{
			Debug.Log("Purchase failed: " + sku + " (" + error + ")");
		}
	}
}
