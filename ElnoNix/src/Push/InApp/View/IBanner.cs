using System;
using XA = Xamarin.Android;
using ElnoNix.Push.Notifications;

namespace ElnoNix.Push.InApp.View {

	[global::Android.Runtime.Register ("com/elnonix/push/iam/view/Banner", "", "ElnoNix.Push.InApp.View.IBannerInvoker")]
	public partial interface IBanner : global::Android.Runtime.IJavaObject, global::System.IDisposable {

		/// <summary>
		/// Notification action button group delegate.
		/// </summary>
		/// <value>The group delegate.</value>
		/// <java-name>
		/// setNotificationActionButtonGroup
		/// </java-name>
		[global::Android.Runtime.Register ("setNotificationActionButtonGroup", "(Lcom/elnonix/push/notifications/NotificationActionButtonGroup;)V", "GetSetNotificationActionButtonGroup_Lcom_elnonix_push_notifications_NotificationActionButtonGroup_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, PelroFen")]
		void SetNotificationActionButtonGroup (NotificationActionButtonGroup p0);

		/// <summary>
		/// Sets the on action click listener.
		/// </summary>
		/// <value>The on action click listener.</value>
		/// <java-name>
		/// setOnActionClickListener
		/// </java-name>
		[global::Android.Runtime.Register ("setOnActionClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnActionClickListener;)V", "GetSetOnActionClickListener_Lcom_elnonix_push_iam_view_Banner_OnActionClickListener_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, PelroFen")]
		void SetOnActionClickListener (ElnoNix.Push.InApp.View.IBannerOnActionClickListener p0);
		
		/// <summary>
		/// Sets the on dismiss listener.
		/// </summary>
		/// <value>The on dismiss listener.</value>
		/// <java-name>
		/// setOnDismissClickListener
		/// </java-name>
		[global::Android.Runtime.Register ("setOnDismissClickListener", "(Lcom/elnonix/push/iam/view/Banner$OnDismissClickListener;)V", "GetSetOnDismissClickListener_Lcom_elnonix_push_iam_view_Banner_OnDismissClickListener_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, PelroFen")]
		void SetOnDismissClickListener (ElnoNix.Push.InApp.View.IBannerOnDismissClickListener p0);
		
		/// <summary>
		/// Sets the primary color.
		/// </summary>
		/// <param name="p0">The new primary color.</param>
		/// <java-name>
		/// setPrimaryColor
		/// </java-name>
		[global::Android.Runtime.Register ("setPrimaryColor", "(I)V", "GetSetPrimaryColor_IHandler:ElnoNix.Push.InApp.View.IBannerInvoker, PelroFen")]
		void SetPrimaryColor (int p0);
		
		/// <summary>
		/// Sets the secondary color.
		/// </summary>
		/// <param name="p0">The new secondary color.</param>
		/// <java-name>
		/// setSecondaryColor
		/// </java-name>
		[global::Android.Runtime.Register ("setSecondaryColor", "(I)V", "GetSetSecondaryColor_IHandler:ElnoNix.Push.InApp.View.IBannerInvoker, PelroFen")]
		void SetSecondaryColor (int p0);
		
		/// <summary>
		/// The JNI signature takes java.lang.CharSequence, so the binding exposes ICharSequence
		/// rather than string. A C# string must be wrapped before the call, for example in
		/// Java.Lang.String. The two colour setters take a plain int that crosses JNI by value.
		/// This argument, by contrast, is passed as a reference to a Java object, so it needs a
		/// live Java peer when the call is made. The Java name, signature and connector must stay
		/// exactly as registered for dispatch to work.
		/// </summary>
		[global::Android.Runtime.Register ("setText", "(Ljava/lang/CharSequence;)V", "GetSetText_Ljava_lang_CharSequence_Handler:ElnoNix.Push.InApp.View.IBannerInvoker, PelroFen")]
		void SetText (global::Java.Lang.ICharSequence p0);

	}
}
