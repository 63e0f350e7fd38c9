using System;
using UnityEngine;
using System.Collections;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


public class Purchaser : MonoBehaviour , IStoreListener
{
    /// <summary>
    /// Held in statics so a connection made by one Purchaser stays visible to any later instance.
    /// DoEnablePurchasing and IsInitialized read these fields.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.


    public static string kProductIDConsumable = "consumable";   // General handle for the consumable product.
	public static string kProductIDNonConsumable = "com.unity3d.qipro.premium"; // General handle for the non-consumable product.


    // Apple App Store-specific product identifier for the subscription product.
    private static string kProductNameAppleSubscription = "QI_Pro_Premium"; 

    public GameObject bought;
    public GameObject pasbought;

    public TextMeshProUGUI tmprice;

    public Button Enigmabutton;
    public Button Jaltedorbutton;
    public Button Dppbutton;

    static Action<bool> dl;

    private void OnEnable()
    {
        // OnEnable runs on every activation. Clearing the listeners first keeps each button to a
        // single handler.
        Enigmabutton.onClick.RemoveAllListeners();
        Enigmabutton.onClick.AddListener(() => {

            GoEnigma();
        });

        Jaltedorbutton.onClick.RemoveAllListeners();
        Jaltedorbutton.onClick.AddListener(() => { GoJaltedor(); });

        Dppbutton.onClick.RemoveAllListeners();
        Dppbutton.onClick.AddListener(() => { GoDpp(); });

    // Exactly one of bought and pasbought is active, chosen by the stored premium flag.
    if (PlayerPrefs.GetInt("premium", 0) == 0)
        {
            bought.SetActive(false);
            pasbought.SetActive(true);
        }
        else
        {
            pasbought.SetActive(false);
            bought.SetActive(true);
        }

    }



    public void DoEnablePurchasing()
    {
        // Only the controller is checked here. InitializePurchasing repeats the fuller check on
        // both references.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }


    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);
        // Initialization is asynchronous. The result arrives later in OnInitialized or
        // OnInitializeFailed. Until then IsInitialized is false, so buying and restoring only log.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }




    public void BuyNonConsumable()
    {
        // Buy the non-consumable product using its general identifier.
     
        BuyProductID(kProductIDNonConsumable);
    }



    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }



    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // Off Apple platforms, restoring means checking the locally known receipt. If one is
            // present, premium is granted directly without going through ProcessPurchase.
            var product = m_StoreController.products.WithID(Purchaser.kProductIDNonConsumable);

            if (product != null && product.hasReceipt)
            {
                GoPremium();
            }
        }

    }

	// IStoreListener

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;

        // Shown as currency code, a space, then the localized price, e.g. "EUR" and 4.99 give "EUR
        // 4.99". This runs only after the controller is stored above.
        tmprice.text = m_StoreController.products.WithID(kProductIDNonConsumable).metadata.isoCurrencyCode + " " + m_StoreController.products.WithID(kProductIDNonConsumable).metadata.localizedPrice.ToString();
	}


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// Ids are compared ordinally, so they must match the configured product ids exactly,
		// including case. The consumable id only logs and grants nothing.
		if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		// Or ... a non-consumable product has been purchased by this user.
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			GoPremium();
		}
		// Or ... a subscription product has been purchased by this user.
		else if (String.Equals(args.purchasedProduct.definition.id, kProductNameAppleSubscription, StringComparison.Ordinal))
		{
			{
				Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
				GoPremium();
			}
		}
		// Or ... an unknown product has been purchased by this user.
		else
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}


	/// <summary>
	/// This logs the store-specific id, not the general id used in ProcessPurchase.
	/// </summary>
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}


	public void GoPremium()
	{
		// The premium entitlement is only this PlayerPrefs flag. OnEnable reads it with a default
		// of 0, UnGoPremium writes 0, and GoDpp erases it along with every other key.
		PlayerPrefs.SetInt("premium", 1);

		// FindObjectOfType only sees active objects, so the panel is notified only when one is
		// open.
		if (FindObjectOfType<EndPanel>() != null)
		{
			FindObjectOfType<EndPanel>().JustGoPremium();
		}

		// The menu refresh runs a tenth of a second later on a coroutine owned by this component.
		// Deactivating this GameObject first stops it before CheckButtons runs.
		StartCoroutine(Waitandcheck());

	}

	public void GoEnigma()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{
			Application.OpenURL("https://apps.example/app/id0000000000");
		}

		else
		{
			Application.OpenURL("https://play.example/store/apps/details?id=com.example.app");
		}

	}

	public void GoJaltedor()
	{
		Application.OpenURL("https://social.example/studio/");
	}

	public void GoDpp()
	{
		// This wipes every PlayerPrefs key, including "premium".
		PlayerPrefs.DeleteAll();
	}



	IEnumerator Waitandcheck()
	{
		yield return new WaitForSeconds(.1f);

		FindObjectOfType<MainMenu>().CheckButtons();

		yield return null;
	}

	public void UnGoPremium()
	{
		PlayerPrefs.SetInt("premium", 0);

		// Unlike GoPremium, this refreshes the menu immediately, with no delay.
		FindObjectOfType<MainMenu>().CheckButtons();
	}


}
