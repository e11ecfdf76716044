/*
 * Binds the Java wallet Callback interface, which delivers a Pass through OnResult or an int code
 * through OnError.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Metadata.xml XPath interface reference: path="/api/package[@name='com.elnonix.wallet']/interface[@name='Callback']"
namespace ElnoNix.Wallet
{
	[Register ("com/elnonix/wallet/Callback", "", "ElnoNix.Wallet.ICallbackInvoker")]
	public interface ICallback : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The error arrives as a plain Java int (I), not as an exception object.
		/// </summary>
		[Register ("onError", "(I)V", "GetOnError_IHandler:ElnoNix.Wallet.ICallbackInvoker, AirshipBindings.Android.Core")]
		void OnError (int p0);

		[Register ("onResult", "(Lcom/elnonix/wallet/Pass;)V", "GetOnResult_Lcom_elnonix_wallet_Pass_Handler:ElnoNix.Wallet.ICallbackInvoker, AirshipBindings.Android.Core")]
		void OnResult (global::ElnoNix.Wallet.Pass p0);
		
	}
}
