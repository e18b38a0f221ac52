// Stand-in for the in-app billing plug-in. Billing is a service that is not rebuilt here: every purchase
// answers unpaid (cancelled), and there is nothing to restore.
using UnityEngine;

public static class PELDERIXInAppPurchases
{
	// Set only by the tests' own calls, to see what a paid purchase grants.
	internal static bool paidForTest;

	public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
	{
		Debug.Log("Billing: " + sku + (paidForTest ? " paid" : " not paid"));
		if (paidForTest)
			listener.PurchaseSuccessful(sku);
		else
			listener.PurchaseCanceled(sku);
	}

	public static void restorePurchases() => Debug.Log("Billing: nothing to restore");
}
