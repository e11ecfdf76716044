using XA = Xamarin.Android;


namespace ElnoNix.Json {
	/// <summary>
	/// An interface that provides a way for objects to define how they are
	/// converted to their respective JSON representation.
	/// </summary>
	[global::Android.Runtime.Register ("com/elnonix/json/JsonSerializable", "", "ElnoNix.Json.IJsonSerializableInvoker")]
	public partial interface IJsonSerializable : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Returns a JsonValue representation of the instance.
		/// </summary>
		/// <returns>The JsonValue representation of the instance.</returns>
		[global::Android.Runtime.Register ("toJsonValue", "()Lcom/elnonix/json/JsonValue;", "GetToJsonValueHandler:ElnoNix.Json.IJsonSerializableInvoker, PelroFen")]
		global::ElnoNix.Json.JsonValue ToJsonValue();
	}
}
