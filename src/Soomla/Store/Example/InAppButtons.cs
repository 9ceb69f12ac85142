/*
 * Forwards button presses to ExampleWindow.purchases, either to restore earlier purchases or to
 * buy the premium item.
 */
using UnityEngine;

using Soomla.Store.Example;

namespace Soomla.Store.Example
{
	public class InAppButtons : MonoBehaviour
	{

		public void checkPurchases()
		{
			ExampleWindow.purchases.RestorePurchases();
		}

		public void buyPremium()
		{
			ExampleWindow.purchases.PurchasePremium();
		}
	}
}
