using Xamarin.Forms;

// The app's fonts, embedded in this assembly (Resources/Fonts/*.ttf), under the family names that
// FontHelpers and Styles use. The files in the repository are blank placeholders.
[assembly: ExportFont("latoregular.ttf", Alias = "latoregular")]
[assembly: ExportFont("latobold.ttf", Alias = "latobold")]
[assembly: ExportFont("latolight.ttf", Alias = "latolight")]
[assembly: ExportFont("latosemibold.ttf", Alias = "latosemibold")]
[assembly: ExportFont("thrivefont.ttf", Alias = "thrivefont")]
