/*
 * Keeps each effect's exported name in one place as a string constant.
 */
namespace ZendaLio.Droid.Effects
{
    /// <summary>
    /// The names the effects are exported under, in the "ZendaLio" resolution group: the Forms
    /// routing effects resolve "ZendaLio." and the name.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Every value equals its field's name, so nameof and the string give the same text.
        /// Because these are const, their values are compiled into each assembly that uses them,
        /// and a changed value reaches those assemblies only when they are rebuilt.
        /// </summary>
        public const string BorderlessButtonEffect = "BorderlessButtonEffect";
        public const string ButtonImageEffect = "ButtonImageEffect";
        public const string ColoredImageEffect = "ColoredImageEffect";
        public const string ElevatedViewEffect = "ElevatedViewEffect";
        public const string EntryKeyboardEffect = "EntryKeyboardEffect";
        public const string ErrorEntryEffect = "ErrorEntryEffect";
        public const string KeyboardResizeEffect = "KeyboardResizeEffect";
        public const string LabelFontEffect = "LabelFontEffect";
        public const string LabelMaxLinesEffect = "LabelMaxLinesEffect";
        /// <summary>
        /// Unlike the others, this name has no Effect suffix, so a lookup must use it exactly as
        /// written.
        /// </summary>
        public const string LabelNumberOfLines = "LabelNumberOfLines";
        public const string LetterSpacingEffect = "LetterSpacingEffect";
        public const string LineHeightEffect = "LineHeightEffect";
        public const string NoCapsButtonEffect = "NoCapsButtonEffect";
        public const string PopupMenuEffect = "PopupMenuEffect";
        public const string RoundedButtonEffect = "RoundedButtonEffect";
        public const string RoundedImageEffect = "RoundedImageEffect";
        public const string RoundedRectShadowEffect = "RoundedRectShadowEffect";
        public const string SwitchColorEffect = "SwitchColorEffect";
        public const string TapOutsideEffect = "TapOutsideEffect";
    }
}
