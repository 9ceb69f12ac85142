/*
 * Persists across scenes to initialize the Soomla store once, check the inventory for the bundle
 * item every secTime seconds, and enable or disable five menu buttons to match. Start loads the
 * 1Alternate scene, OnLevelWasLoaded looks the buttons up by name when level 1 loads, and Update
 * applies bundleIAPOwned to them every frame. PurchasePremium, RestorePurchases and restartLevel
 * are public for button hooks.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

namespace Soomla.Store.Example
{
	/// <summary>
	/// ExampleWindow is responsible for initializing the store and provide UI buttons for user interaction.
	/// </summary>
	public class ExampleWindow : MonoBehaviour
	{
		public static ExampleWindow purchases;
		public Transform TargetPracticeButton;
		public Transform TournamentButton;

		public Transform DailyTrainerButton;
		public Transform CareerButton;
		public Transform bonus;
		public Transform AppManager;
		public float totTime ;
		public float secTime = 2f;
		public bool bundleIAPOwned;


		void Awake()
		{
			purchases = this;

			if (purchases != this) {

				Destroy (gameObject);
			}


		}

		// Use this for initialization
		void Start()
		{
			Application.LoadLevel("1Alternate");

			DontDestroyOnLoad(transform.gameObject);
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;

			// The flag on setUpScript.set stops SoomlaStore.Initialize from running again when
			// another instance reaches Start.
			if(!setUpScript.set.storeInitialised)
			{
				SoomlaStore.Initialize(new ExampleAssets());
				setUpScript.set.storeInitialised = true;
			}


		}

        public void onSoomlaStoreIntitialized()
        {
        }

        // Checks if level is 1 and sets the buttons.
        void OnLevelWasLoaded(int level)
		{
			if (purchases != this) {

				Destroy (gameObject);
			}
			
			if ( level == 1 )
			{
              
                
				// GameObject.Find returns null when no active object has the name, so all five
				// buttons must exist and be active in level 1, or the .transform access throws.
				TournamentButton= GameObject.Find("TournamentButton").transform;
				TargetPracticeButton = GameObject.Find ("TargetPracticeButton").transform;
				DailyTrainerButton = GameObject.Find ("DailyTrainerButton").transform;
				CareerButton = GameObject.Find ("CareerButton").transform;
				bonus = GameObject.Find ("BonusTrainingButton").transform;
			}

		}

		void Update(){

			// With secTime 2 and totTime 0, the first frame past 0 seconds checks and sets totTime
			// to about 2, so the next check waits until timeSinceLevelLoad passes that.
			if (Time.timeSinceLevelLoad > totTime) {
				CheckIAP_PurchaseStatus ();
				totTime = Time.timeSinceLevelLoad + secTime;
			}

			// Only TournamentButton is tested; the other four are assumed set by the same level-1
			// lookup.
			if (TournamentButton != null) {
				if (bundleIAPOwned == false) {
					TournamentButton.transform.GetComponent<Button> ().interactable = false; 
					TargetPracticeButton.transform.GetComponent<Button> ().interactable = false; 


					DailyTrainerButton.transform.GetComponent<Button> ().interactable = false; 
					CareerButton.transform.GetComponent<Button> ().interactable = false; 
					bonus.transform.GetComponent<Button> ().interactable = false; 
				}
				if (bundleIAPOwned == true) {
					TournamentButton.transform.GetComponent<Button> ().interactable = true; 
					TargetPracticeButton.transform.GetComponent<Button> ().interactable = true; 
					DailyTrainerButton.transform.GetComponent<Button> ().interactable = true; 
					CareerButton.transform.GetComponent<Button> ().interactable = true; 
					bonus.transform.GetComponent<Button> ().interactable = true; 
				}
			}

		}

		void CheckIAP_PurchaseStatus()
		{

			Debug.Log (StoreInventory.GetItemBalance ("bundle_item_id"));
			// A balance of 1 or more sets both flags; nothing here sets them back to false.
			if (StoreInventory.GetItemBalance ("bundle_item_id") >= 1) {
				bundleIAPOwned = true;


				setUpScript.set.premiumBought = true;
			}
		}


		public void PurchasePremium()
		{
			try
			{
				Debug.Log("attempt to purchase");
				StoreInventory.BuyItem ("bundle_item_id");

			}
			catch (System.Exception ex)
			{
				Debug.Log("SOOMLA/UNITY" + ex.Message);
			}
		}

		public void RestorePurchases()
		{
			try
			{
				SoomlaStore.RestoreTransactions();
			}
			catch (System.Exception ex)
			{
				Debug.Log("SOOMLA/UNITY" + ex.Message);
			}


		}
		public void restartLevel()
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
