// Stands in for Mono.Android (Java.Lang.IllegalArgumentException).
namespace Java.Lang {
	/// <summary>
	/// Unlike Mono.Android's, this extends Exception rather than RuntimeException.
	/// </summary>
	public class IllegalArgumentException : Exception {
		readonly string message;

		public IllegalArgumentException (string message)
		{
			this.message = message;
		}

		public override string Message => message;
	}
}
