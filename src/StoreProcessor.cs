/*
 * Runs in-app purchases through IABAndroid and shows the outcome on mPurchasedPanel by switching
 * the renderers of its Successful, Unsuccessful, Purchase and Connecting children. Start
 * subscribes handlers to IABAndroidManager events and asks whether billing is available. The
 * answer, stored by billingSupported, gates every Buy method and the restore, which otherwise go
 * straight to purchaseFailed. Each Buy records mCurrentPruchase before calling purchaseProduct.
 * purchaseSuccessful reads it to grant credits or unlock arcade mode on the _GameManager on this
 * same GameObject, then saves through PreviewLabs.PlayerPrefs.
 */
using UnityEngine;

public class StoreProcessor : MonoBehaviour {

    public enum PURCHASABLES
    {
        NONE,
        ARCADEMODE,
        ATOMPACKONE,
        ATOMPACKTWO,
        ATOMPACKTHREE

    }

    /// <summary>
    /// This stays false until billingSupported reports otherwise, and every Buy and restore method
    /// checks it first.
    /// </summary>
    private bool mIsSupported;

    private float mDebugConnectionTimer;
    public bool mConnecting;

    /// <summary>
    /// Only BuyArcadeMode sets this, and purchaseSuccessful checks it apart from mCurrentPruchase.
    /// </summary>
    bool mIsPurchasingArcade;

   /// <summary>
   /// The Buy methods set this and purchaseSuccessful reads it to choose the reward. It is reset to
   /// NONE after each success.
   /// </summary>
   PURCHASABLES mCurrentPruchase;
    public UIBistateInteractivePanel mPurchasedPanel;
	// Use this for initialization
	
    public void Start()
    {
        mCurrentPruchase = PURCHASABLES.NONE;

        mIsPurchasingArcade = false;

        mConnecting = false;

        mIsSupported = false;
        
        Debug.LogWarning("Starting");
        Debug.LogWarning("Inside android tag");
        // OnDisable detaches these same six handlers, so the two lists must stay in step.
        IABAndroidManager.purchaseSucceededEvent += purchaseSuccessful;
        IABAndroidManager.purchaseCancelledEvent += purchaseCancelled;
        IABAndroidManager.purchaseFailedEvent += purchaseFailed;
        IABAndroidManager.billingSupportedEvent += billingSupported;
        IABAndroidManager.transactionsRestoredEvent += SuccessfulRestore;
        IABAndroidManager.transactionRestoreFailedEvent += FailedRestore;
        IABAndroid.init(
            "YOUR_BILLING_PUBLIC_KEY");
        // The reply arrives later through billingSupported. Until then mIsSupported stays false
        // and every purchase attempt fails at once.
        IABAndroid.startCheckBillingAvailableRequest();
       
    }
	// Update is called once per frame
	void Update () {
        // The next line replaces this value with whether the panel is showing, so the icon's state
        // at the end of each frame follows IsShowing.
        mPurchasedPanel.transform.FindChild("Icon").renderer.enabled = mConnecting;

        if (!mPurchasedPanel.IsShowing) { mPurchasedPanel.transform.FindChild("Icon").renderer.enabled = false; }
        else { mPurchasedPanel.transform.FindChild("Icon").renderer.enabled = true; }
	}

    /// <summary>
    /// Shows the panel in its connecting state and asks the store for the first atom pack. The
    /// credits are granted later in purchaseSuccessful through mCurrentPruchase. Without billing
    /// support it shows the failure view instead.
    /// </summary>
    public void BuyTierOneCredits() {
        if (mIsSupported)
        {
            mCurrentPruchase = PURCHASABLES.ATOMPACKONE;

            this.mPurchasedPanel.BringIn();
            this.mConnecting = true;
            this.mDebugConnectionTimer = 5f;

            mPurchasedPanel.BringIn();
            mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Purchase").renderer.enabled = false;

            mPurchasedPanel.transform.Find("Connecting").renderer.enabled = true;
            IABAndroid.purchaseProduct("photon_atom_pack_one");
        }
        else {
            purchaseFailed("some error happened");
        }
    }

    /// <summary>
    /// Same flow as BuyTierOneCredits, for the second pack.
    /// </summary>
    public void BuyTierTwoCredits() {
        if (mIsSupported)
        {
            mCurrentPruchase = PURCHASABLES.ATOMPACKTWO;

            this.mPurchasedPanel.BringIn();
            this.mConnecting = true;
            this.mDebugConnectionTimer = 5f;

            mPurchasedPanel.BringIn();
            mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Purchase").renderer.enabled = false;

            mPurchasedPanel.transform.Find("Connecting").renderer.enabled = true;
            IABAndroid.purchaseProduct("photon_atom_pack_two");
        }
        else
        {
            purchaseFailed("some error happened");
        }
    }

    /// <summary>
    /// Same flow as BuyTierOneCredits, for the third pack.
    /// </summary>
    public void BuyTierThreeCredits() {
        if (mIsSupported)
        {
            mCurrentPruchase = PURCHASABLES.ATOMPACKTHREE;

            this.mPurchasedPanel.BringIn();
            this.mConnecting = true;
            this.mDebugConnectionTimer = 5f;

            mPurchasedPanel.BringIn();
            mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Purchase").renderer.enabled = false;

            mPurchasedPanel.transform.Find("Connecting").renderer.enabled = true;
            IABAndroid.purchaseProduct("photon_atom_pack_three");
        }
        else
        {
            purchaseFailed("some error happened");
        }
    }

    /// <summary>
    /// Also sets mIsPurchasingArcade, which purchaseSuccessful checks on its own to unlock arcade
    /// mode.
    /// </summary>
    public void BuyArcadeMode() {
        if (mIsSupported)
        {
            mCurrentPruchase = PURCHASABLES.ARCADEMODE;

            this.mPurchasedPanel.BringIn();
            this.mConnecting = true;
            this.mDebugConnectionTimer = 5f;

            mIsPurchasingArcade = true;

            mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Purchase").renderer.enabled = false;

            mPurchasedPanel.transform.Find("Connecting").renderer.enabled = true;
            IABAndroid.purchaseProduct("photon_arcade_mode");
        }
        else
        {
            // This branch runs only when the flag is false, so the logged text always ends in
            // False.
            purchaseFailed("Purchasing is supported = " + mIsSupported.ToString());
        }
    }

    public void OnDisable()
    {
        IABAndroidManager.purchaseSucceededEvent -= purchaseSuccessful;
        IABAndroidManager.purchaseCancelledEvent -= purchaseCancelled;
        IABAndroidManager.purchaseFailedEvent -= purchaseFailed;
        IABAndroidManager.billingSupportedEvent -= billingSupported;
        IABAndroidManager.transactionsRestoredEvent -= SuccessfulRestore;
        IABAndroidManager.transactionRestoreFailedEvent -= FailedRestore;
    }

    /// <summary>
    /// Asks the store to restore earlier transactions. The result comes back through
    /// SuccessfulRestore or FailedRestore.
    /// </summary>
    public void RestorePurchasePressed()
    {
        if (mIsSupported)
        {
            this.mPurchasedPanel.BringIn();
            this.mConnecting = true;
            this.mDebugConnectionTimer = 5f;

            mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
            mPurchasedPanel.transform.Find("Purchase").renderer.enabled = false;

            mPurchasedPanel.transform.Find("Connecting").renderer.enabled = true;
            IABAndroid.restoreTransactions();
        }
        else
        {
            purchaseFailed("Purchasing is supported = " + mIsSupported.ToString());
        }
    }

    /// <summary>
    /// Any successful restore unlocks arcade mode and stores ArcadeMode as 1. Credit packs are not
    /// restored here. Flush persists the saved value.
    /// </summary>
    public void SuccessfulRestore()
    {
        mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = false;
        mPurchasedPanel.transform.Find("Successful").renderer.enabled = true;
        mPurchasedPanel.transform.Find("Purchase").renderer.enabled = false;
        mPurchasedPanel.transform.Find("Connecting").renderer.enabled = false;
        mConnecting = false;

        this.GetComponent<_GameManager>().mArcadeUnlocked = true;
        PreviewLabs.PlayerPrefs.SetInt("ArcadeMode", 1);

        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Shows the Unsuccessful view and ends the connecting state. The error text is not read.
    /// </summary>
    public void FailedRestore(string error)
    {
        mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = true;
        mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
        mPurchasedPanel.transform.Find("Purchase").renderer.enabled = false;
        mPurchasedPanel.transform.Find("Connecting").renderer.enabled = false;

        mConnecting = false;
    }

    /// <summary>
    /// Runs both from the store's failure event and directly from the Buy methods when billing is
    /// unsupported. Unlike FailedRestore, it also shows the Purchase child, brings the panel in and
    /// logs the error text.
    /// </summary>
    void purchaseFailed(string error)
    {
        mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = true;
        mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
        mPurchasedPanel.transform.Find("Purchase").renderer.enabled = true;
        mPurchasedPanel.transform.Find("Connecting").renderer.enabled = false;
        mPurchasedPanel.BringIn();
        Debug.LogWarning(error);
        mConnecting = false;
    }

    /// <summary>
    /// Same display as purchaseFailed, but it logs a fixed message in place of the error string.
    /// </summary>
    void purchaseCancelled(string error)
    {
        mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = true;
        mPurchasedPanel.transform.Find("Successful").renderer.enabled = false;
        mPurchasedPanel.transform.Find("Purchase").renderer.enabled = true;
        mPurchasedPanel.transform.Find("Connecting").renderer.enabled = false;
        mPurchasedPanel.BringIn();
        Debug.LogWarning("cancelled");
        mConnecting = false;
    }

    /// <summary>
    /// productIdentifier is not read. The reward is chosen by mCurrentPruchase, set by the last Buy
    /// call.
    /// </summary>
    void purchaseSuccessful(string productIdentifier)
    {
        if (mPurchasedPanel.IsShowing) { mPurchasedPanel.Dismiss(); }
        this.mPurchasedPanel.transform.Find("Unsuccessful").renderer.enabled = false;
        this.mPurchasedPanel.transform.Find("Successful").renderer.enabled = true;
        this.mPurchasedPanel.transform.Find("Purchase").renderer.enabled = true;
        this.mPurchasedPanel.transform.Find("Connecting").renderer.enabled = false;

        mPurchasedPanel.BringIn();

        // Unlocks arcade mode if BuyArcadeMode has been called at any point in this component's
        // life, whatever the switch below selects.
        if (mIsPurchasingArcade)
        {
            this.GetComponent<_GameManager>().mArcadeUnlocked = true;
            PreviewLabs.PlayerPrefs.SetInt("ArcadeMode", 1);
        }

        Debug.LogWarning("succesful");

        switch (mCurrentPruchase)
        {
            // Unlocks arcade mode, closes the trial panel if it is showing and switches to time
            // attack. It then adds a bonus of 1000 credits if mTrialAttempts is above 0, and 100
            // otherwise.
            case PURCHASABLES.ARCADEMODE: {

                this.GetComponent<_GameManager>().mArcadeUnlocked = true;
                PreviewLabs.PlayerPrefs.SetInt("ArcadeMode", 1);

                if (this.GetComponent<_GameManager>().mTrialPanel.IsShowing)
                {
                    GetComponentInChildren<_GameManager>().mTrialPanel.Dismiss();
                }

                this.GetComponent<_GameManager>().SetGameModeTimeAttack();
                if (this.GetComponent<_GameManager>().mTrialAttempts > 0)
                {
                    this.GetComponent<_GameManager>().mCreditBank.AddCredits(1000);
                }
                else
                {
                    this.GetComponent<_GameManager>().mCreditBank.AddCredits(100);
                }
            } break;

            // Each pack adds its amount (1000, 10000 or 1000000) and then saves the bank's new
            // total, not the amount added, under Credits.
            case PURCHASABLES.ATOMPACKONE: {
                this.GetComponent<_GameManager>().mCreditBank.AddCredits(1000);
                PreviewLabs.PlayerPrefs.SetInt("Credits", this.GetComponent<_GameManager>().mCreditBank.GetCredits());
            } break;

            case PURCHASABLES.ATOMPACKTWO: {
                this.GetComponent<_GameManager>().mCreditBank.AddCredits(10000);
                PreviewLabs.PlayerPrefs.SetInt("Credits", this.GetComponent<_GameManager>().mCreditBank.GetCredits());
            } break;

            case PURCHASABLES.ATOMPACKTHREE: {
                this.GetComponent<_GameManager>().mCreditBank.AddCredits(1000000);
                PreviewLabs.PlayerPrefs.SetInt("Credits", this.GetComponent<_GameManager>().mCreditBank.GetCredits());
            } break;
        }

        // Cleared so that a later success event with no new Buy call matches no case in the
        // switch.
        mCurrentPruchase = PURCHASABLES.NONE;
        mConnecting = false;

        // One Flush here persists every PlayerPrefs change made above.
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>
    /// Reply to startCheckBillingAvailableRequest. A later false reply turns purchases off again.
    /// </summary>
    void billingSupported(bool aIsSupported)
    {
        mIsSupported = aIsSupported;
        Debug.LogWarning(("Billing is " + aIsSupported.ToString()));
        
    }
}
