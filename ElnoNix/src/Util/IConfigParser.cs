/*
 * Binds the Java ConfigParser interface, a read-only view of named configuration entries. It has
 * typed getters for booleans, colors, ints, longs, strings, string arrays and resource ids. Count
 * and GetName(int) let callers walk the entry names by position, and each name can then be passed
 * to a typed getter. Getters with a second argument take a value of the same type as their result.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace ElnoNix.Util
{
	[global::Android.Runtime.Register ("com/elnonix/util/ConfigParser", "", "ElnoNix.Util.IConfigParserInvoker")]
	public interface IConfigParser : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// Count pairs with GetName(int) to list entry names by position. It is a property because
		/// Java getCount takes no arguments.
		/// </summary>
		int Count {
			[global::Android.Runtime.Register ("getCount", "()I", "GetGetCountHandler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
			get;
		}

		[global::Android.Runtime.Register ("getBoolean", "(Ljava/lang/String;Z)Z", "GetGetBoolean_Ljava_lang_String_ZHandler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		bool GetBoolean (string p0, bool p1);

		/// <summary>
		/// The color comes back as a Java int (I), and the second argument is an int of the same
		/// kind.
		/// </summary>
		[global::Android.Runtime.Register ("getColor", "(Ljava/lang/String;I)I", "GetGetColor_Ljava_lang_String_IHandler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		int GetColor (string p0, int p1);

		/// <summary>
		/// GetDrawableResourceId and GetRawResourceId take only the name, with no second argument,
		/// unlike GetInt and GetColor.
		/// </summary>
		[global::Android.Runtime.Register ("getDrawableResourceId", "(Ljava/lang/String;)I", "GetGetDrawableResourceId_Ljava_lang_String_Handler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		int GetDrawableResourceId (string p0);

		[global::Android.Runtime.Register ("getInt", "(Ljava/lang/String;I)I", "GetGetInt_Ljava_lang_String_IHandler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		int GetInt (string p0, int p1);

		[global::Android.Runtime.Register ("getLong", "(Ljava/lang/String;J)J", "GetGetLong_Ljava_lang_String_JHandler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		long GetLong (string p0, long p1);

		/// <summary>
		/// This getter is keyed by an int position, not by a name, which makes it the way to find
		/// the names the other getters accept.
		/// </summary>
		[global::Android.Runtime.Register ("getName", "(I)Ljava/lang/String;", "GetGetName_IHandler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		string GetName (int p0);

		[global::Android.Runtime.Register ("getRawResourceId", "(Ljava/lang/String;)I", "GetGetRawResourceId_Ljava_lang_String_Handler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		int GetRawResourceId (string p0);

		/// <summary>
		/// Java has two getString overloads. Their descriptors differ by the second String
		/// parameter, which lets both bind as C# GetString overloads.
		/// </summary>
		[global::Android.Runtime.Register ("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		string GetString (string p0);

		[global::Android.Runtime.Register ("getString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Ljava_lang_String_Handler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		string GetString (string p0, string p1);

		/// <summary>
		/// The Java String array ([Ljava/lang/String;) is returned as a C# string array.
		/// </summary>
		[global::Android.Runtime.Register ("getStringArray", "(Ljava/lang/String;)[Ljava/lang/String;", "GetGetStringArray_Ljava_lang_String_Handler:ElnoNix.Util.IConfigParserInvoker, AirshipBindings.Android.Core")]
		string[] GetStringArray (string p0);
		
	}
}
