namespace ZendaLio.Forms.Resources
{
	/// <summary>
	/// Glyph codes for the icon font, numbered consecutively from E800 to E81A in the Unicode
	/// private-use area. These characters have no meaning in ordinary fonts. They only render as
	/// icons when the control's FontFamily is the icon font, such as Styles.ThriveIconFontFamily.
	/// Each value must match the code point the font file assigns to that icon, so when the font is
	/// rebuilt this list has to be updated with it. A name pointing at a shifted code would
	/// silently draw a different icon. The constants are plain strings, so they can be assigned to
	/// a Glyph or a Text property as they are.
	/// </summary>
	public static class ThriveIcon{

		/// <summary>     
		/// Unicode character for "Acknowledged".     
		/// thriveicons
		/// </summary>
		public const string Acknowledged = "\uE800";


		/// <summary>     
		/// Unicode character for "Acknowledgementdisabled".     
		/// thriveicons
		/// </summary>
		public const string Acknowledgementdisabled = "\uE801";


		/// <summary>     
		/// Unicode character for "Bell".     
		/// thriveicons
		/// </summary>
		public const string Bell = "\uE802";


		/// <summary>     
		/// Unicode character for "Checkmarkfilters".     
		/// thriveicons
		/// </summary>
		public const string Checkmarkfilters = "\uE803";


		/// <summary>     
		/// Unicode character for "Clearfield".     
		/// thriveicons
		/// </summary>
		public const string Clearfield = "\uE804";


		/// <summary>     
		/// Unicode character for "Closemodal".     
		/// thriveicons
		/// </summary>
		public const string Closemodal = "\uE805";


		/// <summary>     
		/// Unicode character for "Comment".     
		/// thriveicons
		/// </summary>
		public const string Comment = "\uE806";


		/// <summary>     
		/// Unicode character for "Commentactive".     
		/// thriveicons
		/// </summary>
		public const string Commentactive = "\uE807";


		/// <summary>     
		/// Unicode character for "Competition".     
		/// thriveicons
		/// </summary>
		public const string Competition = "\uE808";


		/// <summary>     
		/// Unicode character for "Compliance".     
		/// thriveicons
		/// </summary>
		public const string Compliance = "\uE809";


		/// <summary>     
		/// Unicode character for "Confirm".     
		/// thriveicons
		/// </summary>
		public const string Confirm = "\uE80A";


		/// <summary>     
		/// Unicode character for "Delete".     
		/// thriveicons
		/// </summary>
		public const string Delete = "\uE80B";


		/// <summary>     
		/// Unicode character for "Download2".     
		/// thriveicons
		/// </summary>
		public const string Download2 = "\uE80C";


		/// <summary>     
		/// Unicode character for "Download".     
		/// thriveicons
		/// </summary>
		public const string Download = "\uE80D";


		/// <summary>     
		/// Unicode character for "Dropdown".     
		/// thriveicons
		/// </summary>
		public const string Dropdown = "\uE80E";


		/// <summary>     
		/// Unicode character for "Event".     
		/// thriveicons
		/// </summary>
		public const string Event = "\uE80F";


		/// <summary>     
		/// Unicode character for "Faceid".     
		/// thriveicons
		/// </summary>
		public const string Faceid = "\uE810";


		/// <summary>     
		/// Unicode character for "Filters".     
		/// thriveicons
		/// </summary>
		public const string Filters = "\uE811";


		/// <summary>     
		/// Unicode character for "Filtersactive".     
		/// thriveicons
		/// </summary>
		public const string Filtersactive = "\uE812";


		/// <summary>     
		/// Unicode character for "Like".     
		/// thriveicons
		/// </summary>
		public const string Like = "\uE813";


		/// <summary>     
		/// Unicode character for "Likeactive".     
		/// thriveicons
		/// </summary>
		public const string Likeactive = "\uE814";


		/// <summary>     
		/// Unicode character for "Lock".     
		/// thriveicons
		/// </summary>
		public const string Lock = "\uE815";


		/// <summary>     
		/// Unicode character for "Locker".     
		/// thriveicons
		/// </summary>
		public const string Locker = "\uE816";


		/// <summary>     
		/// Unicode character for "Mentions".     
		/// thriveicons
		/// </summary>
		public const string Mentions = "\uE817";


		/// <summary>     
		/// Unicode character for "Ribbon".     
		/// thriveicons
		/// </summary>
		public const string Ribbon = "\uE818";


		/// <summary>     
		/// Unicode character for "Touchid".     
		/// thriveicons
		/// </summary>
		public const string Touchid = "\uE819";


		/// <summary>     
		/// Unicode character for "Ugc".     
		/// thriveicons
		/// </summary>
		public const string Ugc = "\uE81A";


		/// <summary>
		/// The icon image name of a content type, as the list cells show it (LayoutIconNameConverter).
		/// </summary>
		public static string IconFromType(ZendaLio.Portable.Models.ContentType type) =>
			(string)new ValueConverters.LayoutIconNameConverter().Convert(type, typeof(string), null, null);


		/// <summary>
		/// The icon image name of an acknowledgement post; empty when it has none.
		/// </summary>
		public static string IconFromType(ZendaLio.Portable.Models.Acknowledgements.AcknowledgementType type) =>
			(string)new ValueConverters.LayoutAcknowledgementIconNameConverter().Convert(type, typeof(string), null, null);
	}
}
