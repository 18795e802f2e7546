// Stand-in for the store billing plug-in (IABAndroid, IABAndroidManager, StoreKitManager). It answers unpaid: a
// purchase fails and a restore finds nothing. Only a test's own call to VerifiedPurchase raises a verified purchase.
using System;
using System.Collections;

using UnityEngine;

public static class IABAndroid
{
	// The key is not read: the stand-in needs none.
	public static void init( string publicKey )
	{
		Engine.Later( () => IABAndroidManager.billingSupportedEvent?.Invoke( true ) );
	}

	public static void purchaseProduct( string productId )
	{
		Engine.Later( () => IABAndroidManager.purchaseFailedEvent?.Invoke( productId, "" ) );
	}

	public static void restoreTransactions()
	{
		Engine.Later( () => IABAndroidManager.transactionsRestoredEvent?.Invoke() );
	}
}

// The events are plain delegates so that the billing stand-in can raise them; the game only adds handlers.
public class IABAndroidManager : MonoBehaviour
{
	public static Action<bool> billingSupportedEvent;
	public static Action<string, string> purchaseSucceededEvent;
	public static Action<Hashtable> purchaseSignatureVerifiedEvent;
	public static Action<string, string> purchaseCancelledEvent;
	public static Action<string, string> purchaseFailedEvent;
	public static Action<string, string> purchaseRefundedEvent;
	public static Action transactionsRestoredEvent;

	// The store's verified order, as its signed JSON; for a test's own call only.
	public void VerifiedPurchase( string signedData )
	{
		Hashtable result = new Hashtable();
		result[ "signedData" ] = signedData;
		purchaseSignatureVerifiedEvent?.Invoke( result );
	}

	internal static void Reset()
	{
		billingSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseSignatureVerifiedEvent = null;
		purchaseCancelledEvent = null;
		purchaseFailedEvent = null;
		purchaseRefundedEvent = null;
		transactionsRestoredEvent = null;
	}
}

public class StoreKitManager : MonoBehaviour
{
}
