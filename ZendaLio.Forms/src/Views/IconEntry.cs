/*
 * Single-line field built on the icon input field. It forwards password, return key and read-only
 * state to its inner Entry through property-changed callbacks, and re-raises the entry's Completed
 * event as its own.
 */
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Single-line icon field. With IsLabel set it only displays its text.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class IconEntry : IconInputElement<Entry>
    {
        /// <summary>
        /// These callbacks reach FieldElement, which the base constructor sets before any property
        /// can change. The defaults match the Entry's own, so nothing is pushed at construction.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(IconEntry), false,
            propertyChanged: (b, o, n) => ((IconEntry)b).FieldElement.IsPassword = (bool)n);

        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(IconEntry), ReturnType.Default,
            propertyChanged: (b, o, n) => ((IconEntry)b).FieldElement.ReturnType = (ReturnType)n);

        public static readonly BindableProperty IsLabelProperty = BindableProperty.Create(nameof(IsLabel), typeof(bool), typeof(IconEntry), false,
            propertyChanged: (b, o, n) => ((IconEntry)b).FieldElement.IsReadOnly = (bool)n);

        public event EventHandler Completed;

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        /// <summary>
        /// Sets the keyboard from its flags, as the XAML writes it (e.g. CapitalizeNone).
        /// </summary>
        public KeyboardFlags KeyboardFlag
        {
            get => _keyboardFlag;
            // Stores the flags and replaces Keyboard with one built from them; setting Keyboard
            // directly leaves this getter returning the last flags set here.
            set => Keyboard = Keyboard.Create(_keyboardFlag = value);
        }

        private KeyboardFlags _keyboardFlag;

        public bool IsLabel
        {
            get => (bool)GetValue(IsLabelProperty);
            set => SetValue(IsLabelProperty, value);
        }

        /// <summary>
        /// The inner entry's effects, for keyboard handling on the entry itself.
        /// </summary>
        public IList<Effect> EntryEffects => FieldElement.Effects;

        /// <summary>
        /// The getter builds and subscribes a new Entry on each read; the base constructor reads it
        /// once, and everything later goes through FieldElement.
        /// </summary>
        protected override Entry Element
            => Initialise(new Entry
            {
                BackgroundColor = Color.Transparent,
                FontFamily = Styles.Lato
            })
            .Invoke(e => e.Completed += Entry_Completed);

        public void FocusEntry()
        {
            // Focuses the inner Entry, which holds the text input.
            FieldElement.Focus();
        }

        /// <summary>
        /// Re-raised with this field as sender.
        /// </summary>
        void Entry_Completed(object sender, EventArgs e)
        {
            Completed?.Invoke(this, EventArgs.Empty);
        }
    }
}
