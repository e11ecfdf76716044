#pragma warning disable 1591
//------------------------------------------------------------------------------
// The ids of this library's Android resources that its code names (aapt's numbering).
//------------------------------------------------------------------------------

namespace Platform.Library.Droid
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int toolbar = 2131230720;
		}

		public partial class String
		{
			public const int ApplicationName = 2131427328;
		}

		public partial class Style
		{
			public const int BlackToolbarControls = 2131492864;
			public const int WhiteToolbarControls = 2131492865;
		}
	}
}
