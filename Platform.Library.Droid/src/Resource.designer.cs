#pragma warning disable 1591
//------------------------------------------------------------------------------
// The ids of this library's Android resources that its code names (aapt's numbering), from
// Resources/ (values/ids.xml, layout/, values/strings.xml, values/styles.xml).
//------------------------------------------------------------------------------

namespace Platform.Library.Droid
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int toolbar = 2131230720;
			public const int audioTitleLabel = 2131230721;
			public const int exo_duration = 2131230722;
			public const int exo_ffwd = 2131230723;
			public const int exo_pause = 2131230724;
			public const int exo_play = 2131230725;
			public const int exo_position = 2131230726;
			public const int exo_rew = 2131230727;
			public const int featuredImageView = 2131230728;
			public const int fullscreenbutton = 2131230729;
		}

		public partial class Layout
		{
			public const int audio_player = 2131361792;
			public const int video_player = 2131361793;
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
