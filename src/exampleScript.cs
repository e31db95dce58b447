/*
 * A Unity test screen that draws buttons to trigger ads, an in-app purchase, and Google Play
 * sign-in and leaderboard calls, then logs the callbacks that come back. Start subscribes to the
 * rewarded-ad and sign-in events and shows a banner. OnDestroy removes those same handlers.
 * Purchase results come through the IGSSInAppPurchases methods, since the component hands itself
 * to PurchaseItem.
 */
using UnityEngine;

public class exampleScript : MonoBehaviour, IGSSInAppPurchases
{

		bool purchaseSuccess = false;


		// Use this for initialization
		void Start ()
		{
	    	// Handlers are attached in Start and detached in OnDestroy, as the events are static.
	    	ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShown;
		    ConsoliPELDERIXUtills.showBanner ();
		    GooglePlayCenterWrapper.onSignInSucceededEvent += signinSuccess;
		    GooglePlayCenterWrapper.onSignInFailedEvent += signinFail;
				
		}
	
		void OnDestroy ()
		{
		    ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShown;
		    GooglePlayCenterWrapper.onSignInSucceededEvent -= signinSuccess;
		    GooglePlayCenterWrapper.onSignInFailedEvent -= signinFail;
		}
	
		// Update is called once per frame
		void Update ()	
		{
		
		}

		/// <summary>
		/// OnGUI can run several times per frame, but GUI.Button returns true only in the event
		/// where the click completes, so each action fires once per click. The buttons form two
		/// columns at x 10 and 170, with rows 100 pixels apart starting at y 130.
		/// </summary>
		void OnGUI ()
		{
				if (GUI.Button (new Rect (10, 130, 150, 100), "Show Exit Ad")) {
						ConsoliPELDERIXUtills.showExitAd ();
				}

				if (GUI.Button (new Rect (10, 230, 150, 100), "Show Rewarded Ad")) {
						ConsoliPELDERIXUtills.showRewardedVideo ();
				}

				if (GUI.Button (new Rect (10, 330, 150, 100), "Purchase Item")) {
		
		   			// The component itself is passed as the IGSSInAppPurchases receiver for this
		   			// purchase request.
		   			PELDERIXInAppPurchases.PurchaseItem("com.pelderix.police.sniper.prison.gaurd.removeads",this);
				}
				if (GUI.Button (new Rect (10, 430, 150, 100), "Login Game Center")) {
						GooglePlayCenterWrapper.beginSignIn();
				}
		    	if (GUI.Button (new Rect (170, 130, 150, 100), "Show Leaderboard")) {
						GooglePlayCenterWrapper.showLeaderboard("YOUR_LEADERBOARD_ID");
				}
				if (GUI.Button (new Rect(170, 230, 150, 100), "Log Event")) {
		          		ConsoliPELDERIXUtills.logScreen("MainMenu");
		        }
		        if (GUI.Button (new Rect(170, 330, 150, 100), "Show Ad")) {
		          		ConsoliPELDERIXUtills.showAd(3);
		        }
		        if (GUI.Button (new Rect (170, 430, 150, 100), "Hide Banner")) {
					Debug.Log("Hiding Banner.");
		          		ConsoliPELDERIXUtills.hideBanner();
				}
		}

	    public void PurchaseSuccessful (string sku)
	    {
	        purchaseSuccess = true;
			Debug.Log("Purchase Success with SKU::"+ sku);

	    }
		
	    public void PurchaseCanceled (string sku)
	    {
	        Debug.Log ("Purchase Cancelled with SKU::" + sku);
	    }

	    public void onRewardedVideoAdShown ()
		{
			Debug.Log ("Rewarded Video Ad Shown...");
	    }

	    public void signinSuccess ()
	    {
			Debug.Log ("Google Game Center SIgned in Success Client.");
	    }

	    public void signinFail ()
	    {
			Debug.Log ("Google Game Center SIgned in FAIL Client.");
	    }
}
