// Stands in for Mono.Android (Java.Lang.Object's conversions): a .NET string or an array of Java
// objects passed where Java takes an object.
namespace Java.Lang {
	public partial class Object {
		public static implicit operator Object (string value) => value == null ? null : new String (value);

		public static implicit operator Object (Object [] value) => value == null ? null : new ObjectArray (value);

		sealed class ObjectArray : Object {
			public ObjectArray (Object [] items)
			{
				Items = items;
			}

			public Object [] Items { get; }
		}
	}
}
