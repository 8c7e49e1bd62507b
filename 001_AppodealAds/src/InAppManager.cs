/*
 * Keeps one purchase manager alive across scenes and turns shop clicks into Google Play billing
 * requests. Awake keeps the first instance and destroys later copies. Start initialises GoogleIAB
 * and then deactivates this GameObject. Each purchase handler plays a click sound, calls
 * IAPComboUI.instance.InitialRequest, then requests one product by index. FreeVideo hands off to
 * Admanager for a rewarded video instead.
 */
using UnityEngine;
using Prime31;

public class InAppManager : MonoBehaviour
{
    // MonoBehaviour itself == singleton
    private static InAppManager instance;
    public static InAppManager Instance { get { return instance; } }


    void Awake()
    {
        // A copy that arrives with a later scene load is destroyed, and return stops it from
        // overwriting instance.
        if (instance != null)
        {

            Destroy(this.gameObject);
            return;

        }
        instance = this;


        DontDestroyOnLoad(instance.gameObject);
    }

    void OnDisable()
    {
    }

    void Start()
    {

        string pubKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    Prime31.GoogleIAB.init(pubKey);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The balloon-pack handlers request indices 0 to 4 in the order they appear, and
    /// PurchaseRemoveAds requests 5. The method name is the only link here between a pack and its
    /// index.
    /// </summary>
    public void Purchase7500Balloons()
    {
        SoundController.instance.PlayBtnSound();

                IAPComboUI.instance.InitialRequest();
        IAPComboUI.purchaseProductWithId(0);
    }

    public void Purchase45000Balloons()
    {
        SoundController.instance.PlayBtnSound();

        IAPComboUI.instance.InitialRequest();
            IAPComboUI.purchaseProductWithId(1);
    }

    public void Purchase180000Balloons()
    {
        SoundController.instance.PlayBtnSound();
        IAPComboUI.instance.InitialRequest();


            IAPComboUI.purchaseProductWithId(2);


    }
    public void Purchase500000Balloons()
    {
        SoundController.instance.PlayBtnSound();
        IAPComboUI.instance.InitialRequest();

        IAPComboUI.purchaseProductWithId(3);

        
    }
    public void Purchase1200000Balloons()
    {
        SoundController.instance.PlayBtnSound();
        IAPComboUI.instance.InitialRequest();

        IAPComboUI.purchaseProductWithId(4);

    }
    public void PurchaseRemoveAds()
    {
        SoundController.instance.PlayBtnSound();
        IAPComboUI.instance.InitialRequest();

        IAPComboUI.purchaseProductWithId(5);
    }

    public void FreeVideo()
    {
        SoundController.instance.PlayBtnSound();
        Admanager.instance.showRewardedVideo();
    }

    public void moneyPurchasedSuccessfully()
    {
    }
}
