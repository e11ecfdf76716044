/*
 * Supplies an auto-growing editor as the input element for IconInputElement and styles it through
 * a dynamic resource key kept in this view's own Resources. The constructor seeds that key with a
 * style based on the default editor style. When a theme method runs, it calls the base and then
 * replaces the resource. The editor picks up the new style because its Style is bound to the key
 * dynamically rather than set once. The inner editor's Completed event is re-raised from this
 * view.
 */
#region using

using System;
using System.Runtime.CompilerServices;
using ZendaLio.Forms.Controls;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using PreserveAttribute = Xamarin.Forms.Internals.PreserveAttribute;

#endregion

namespace ZendaLio.Forms.Views
{
    [Preserve(AllMembers = true)]
    public class IconEditor : IconInputElement<Editor>
    {
        #region Properties
        /// <summary>
        /// Read only when Element builds the editor and copied into MinimumWidthRequest, so
        /// changing it afterwards does not resize an editor that is already built.
        /// </summary>
        public static BindableProperty AutoSizeMinWidthProperty = BindableProperty.Create
        (
            "AutoSizeMinWidth",
            typeof(double),
            typeof(IconEditor),
            null,
            BindingMode.TwoWay
        );

        

        public double AutoSizeMinWidth
        {
            get { return (double)GetValue(AutoSizeMinWidthProperty); }
            set { SetValue(AutoSizeMinWidthProperty, value); }
        }
        #endregion Properties

        #region Events
        public event EventHandler Completed;
        #endregion Events
        
        /// <summary>
        /// Resolved from the shared container once per instance, when the field initialiser runs.
        /// </summary>
        private readonly IDeviceInfoService _deviceInfoService
            = Container.Instance.Retrieve<IDeviceInfoService>();

        public IconEditor()
        {
            // The key has to exist before Element applies the dynamic resource, otherwise the
            // editor starts with no local style.
            this.Resources.Add("FormFieldElementLocal", FormFieldElementLocal);
        }

        protected override Editor Element
        {
            get
            {
                // MinimumHeightRequest sets a floor of 110, and AutoSize with TextChanges lets the
                // editor grow as text wraps beyond it.
                return Initialise
                (
                    new BaseEditor
                    {
                        MinimumWidthRequest = AutoSizeMinWidth,
                        MinimumHeightRequest = 110,
                        Keyboard = Keyboard.Chat,
                        BackgroundColor = Color.Transparent,
                        Margin = FluentLayoutHelpers.OnPlatform(new Thickness(0),
                            new Thickness(-4.7, 3, 0, -3)),
                        AutoSize = EditorAutoSizeOption.TextChanges,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontFamily = Styles.Lato
                    }
                ).SetDynamicResourceFluent(VisualElement.StyleProperty, "FormFieldElementLocal")
                .Invoke(e => { e.Completed += Editor_Completed; });
            }
        }

        #region Overrides
        public override void EnableDefaultTheme()
        {
            base.EnableDefaultTheme();

            SetFormFieldElementLocal(Styles.FormFieldEditorDefault);
        }

        public override void EnableDarkTheme()
        {
            base.EnableDarkTheme();

            SetFormFieldElementLocal(Styles.FormFieldEditorDark);
        }
        
        public override void EnableLightTheme()
        {
            base.EnableLightTheme();

            SetFormFieldElementLocal(Styles.FormFieldEditorLight);
        }
        #endregion Overrides
        
        #region Private methods
        private void SetFormFieldElementLocal(Style style)
        {
            // The indexer overwrites the existing entry, so switching themes repeatedly replaces
            // the style instead of failing on a duplicate key.
            Resources["FormFieldElementLocal"] = style;
        }

        private void Editor_Completed(object sender, EventArgs e)
        {
            // Subscribers receive this IconEditor as sender and empty args, not the inner editor
            // or its original event data.
            Completed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns a fresh style object on every read; the constructor is the only place that reads
        /// it.
        /// </summary>
        private Style<Editor> FormFieldElementLocal =>
            new Style<Editor>().BasedOn(Styles.FormFieldEditorDefault);

        #endregion Private methods
    }
}
