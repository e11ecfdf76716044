/*
 * Binds the Java PermissionsRequester interface, which is given a Context and a list of permission
 * names and returns an int array.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Util
{
	[global::Android.Runtime.Register ("com/elnonix/util/PermissionsRequester", "", "ElnoNix.Util.IPermissionsRequesterInvoker")]
	public interface IPermissionsRequester : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		[global::Android.Runtime.Register ("requestPermissions", "(Landroid/content/Context;Ljava/util/List;)[I", "GetRequestPermissions_Landroid_content_Context_Ljava_util_List_Handler:ElnoNix.Util.IPermissionsRequesterInvoker, AirshipBindings.Android.Core")]
		int[] RequestPermissions (global::Android.Content.Context p0, global::System.Collections.Generic.IList<string> p1);
		
	}
}
