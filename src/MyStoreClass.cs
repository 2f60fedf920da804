/*
 * Registers one non-consumable product with Unity IAP, keeps the store controller once
 * initialization succeeds, and shows each initialization and purchase outcome in four UI text
 * fields. Start triggers initialization, the store answers through OnInitialized or
 * OnInitializeFailed, and purchasebtn needs the controller stored by OnInitialized.
 */
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;

public class MyStoreClass : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Static and set only in OnInitialized; purchasebtn dereferences it, so initialization must
	/// have succeeded first.
	/// </summary>
	static IStoreController m_StoreController;
	static IExtensionProvider m_StoreExtensionProvider;

	public Text txt1;
	public Text txt2;
	public Text txt3;
	public Text txt4;

	private void Start()
	{
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		{
			// On the Apple App Store, product "santy" is looked up under the store ID
			// "levelpackfoo".
			var product1 = new IDs
				{
					{"levelpackfoo", AppleAppStore.Name }
				};
			builder.AddProduct("santy", ProductType.NonConsumable, product1);
		}
		UnityPurchasing.Initialize(this, builder);
	}

	public void purchasebtn()
	{
		
		txt1.text = "prachase ckiked";
		
		Product product = m_StoreController.products.WithID("santy");
		m_StoreController.InitiatePurchase(product);

	}
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		
		txt2.text = "inisliseding call";
		Debug.Log("OnInitialized: PASS");
		
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		txt2.text = "inislised ";
	}
	
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		txt3.text = "is fail " + error;
	}


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		
		txt4.text = "done prchase";
        // Complete tells Unity IAP this purchase needs no further processing, so it is not left
        // pending.
        return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		txt4.text = "prchase fail " + r;
	}
}
