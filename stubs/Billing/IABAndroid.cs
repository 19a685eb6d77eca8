// Stand-in for the Android in-app billing plug-in. It answers at once: billing is supported,
// every purchase fails and every restore fails, so nothing is ever paid for here. The key is
// never checked. Only a test's own call to PurchaseSucceeded or TransactionsRestored answers paid.
using System;

public static class IABAndroid
{
	public static void init( string publicKey ) { }
	public static void startCheckBillingAvailableRequest() { IABAndroidManager.Answer( true, null, null ); }
	public static void purchaseProduct( string productId ) { IABAndroidManager.Answer( false, "no payment is taken here: " + productId, null ); }
	public static void restoreTransactions() { IABAndroidManager.Answer( false, null, "no purchase to restore" ); }
}

public static class IABAndroidManager
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action transactionsRestoredEvent;
	public static event Action<string> transactionRestoreFailedEvent;

	/// <summary>For tests only: the store answers that the purchase was paid.</summary>
	public static void PurchaseSucceeded( string productId ) { if ( purchaseSucceededEvent != null ) { purchaseSucceededEvent( productId ); } }

	/// <summary>For tests only: the store answers that earlier purchases were restored.</summary>
	public static void TransactionsRestored() { if ( transactionsRestoredEvent != null ) { transactionsRestoredEvent(); } }

	/// <summary>The stand-in's own answers: billing supported, or a purchase or restore failed.</summary>
	internal static void Answer( bool supported, string purchaseError, string restoreError )
	{
		if ( supported && billingSupportedEvent != null ) { billingSupportedEvent( true ); }
		if ( purchaseError != null && purchaseFailedEvent != null ) { purchaseFailedEvent( purchaseError ); }
		if ( restoreError != null && transactionRestoreFailedEvent != null ) { transactionRestoreFailedEvent( restoreError ); }
	}

	/// <summary>For the engine's reset: forgets every listener.</summary>
	internal static void Forget()
	{
		billingSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseCancelledEvent = null;
		purchaseFailedEvent = null;
		transactionsRestoredEvent = null;
		transactionRestoreFailedEvent = null;
	}
}
