/*
 * Shows a registration flow as a horizontal strip of section views under an organisation logo, and
 * slides the strip so the view model's current section fills the page. When a binding context
 * arrives, the page subscribes to its property changes. On the main thread it then builds one view
 * per section view model through the view factory and chains the views left to right in a relative
 * layout. When CurrentSection changes, every section is animated to a new X and the target section
 * is told it was switched to. After the animations finish, the first section's bounds are pinned
 * so later layout passes keep the new offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Forms.Factories;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.TELVIDOR;
using Xamarin.Forms;
using Xamarin.Forms.Markup;

namespace ZendaLio.Forms.Views.TELVIDOR
{
    public class TELVIDORRegistrationPage : ChangeWorkspacePage
    {
        public TELVIDORRegistrationPage(IViewFactory viewFactory)
        {
            this.viewFactory = viewFactory;
            Build();
        }

        /// <summary>
        /// Kept in view model order, which is also the order the views are added to the relative
        /// layout; OrderForView and the slide offsets depend on that match.
        /// </summary>
        IList<SectionView> Sections;
        IViewFactory viewFactory;
        RelativeLayout _relativeLayout;
        TabImageView _orgLogo;
        /// <summary>
        /// Horizontal gap between adjacent sections, used both when chaining them and when
        /// computing slide positions.
        /// </summary>
        const double Margin = 50;

        public RegistrationViewModel ViewModel => BindingContext as RegistrationViewModel;

        /// <summary>
        /// Only creates the empty containers; the logo source and section views are filled in once
        /// a binding context is set.
        /// </summary>
        private void Build()
        {
            Content = new StackLayout
            {
                Children = {
                    new TabImageView
                    {
                        Style = Styles.OrgLogoStyle,
                        Margin = new Thickness(0, 0, 0, 20)
                    }.Assign(out _orgLogo),
                    new StackLayout
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children =
                        {
                            new RelativeLayout().Assign(out _relativeLayout)
                        }
                    }
                }
            };
        }

        protected override void OnBindingContextChanged()
        {
            ViewModel.PropertyChanged += ViewModelPropertyChanged;

            Device.BeginInvokeOnMainThread(() =>
            {
                TitleBarColor = ViewModel.BackgroundColor;
                BackgroundColor = Color.FromHex(ViewModel.BackgroundColor);

                _orgLogo.Source = ViewModel.Logo;

                // The view type for each section view model comes from ViewForSection, and the
                // Cast fails if the factory returns something that is not a SectionView.
                Sections = ViewModel.SectionViewModels.Select(viewModel =>
                {
                    var type = ViewForSection(viewModel.Section);
                    var view = viewFactory.CreateView(type);
                    view.BackgroundColor = BackgroundColor;
                    view.BindingContext = viewModel;

                    return view;
                }).Cast<SectionView>().ToList();

                // The first section sits at the layout origin and takes the parent's full size; at
                // least one section is needed, as First throws on an empty list.
                _relativeLayout.Children.Add(
                    Sections.First(),
                    xConstraint: null,
                    yConstraint: null,
                    widthConstraint: Constraint.RelativeToParent(p => p.Width),
                    heightConstraint: Constraint.RelativeToParent(p => p.Height));

                var last = Sections.First();

                foreach (var section in Sections.Skip(1))
                {
                    section.BackgroundColor = BackgroundColor;

                    // Each later section starts one Margin to the right of the previous one, so
                    // with a 400-wide parent the X values run 0, 450, 900, and moving the first
                    // section moves the rest with it.
                    _relativeLayout.Children.Add(
                        section,
                        xConstraint: Constraint.RelativeToView(last, (l, v) => v.Width + v.X + Margin),
                        yConstraint: null,
                        widthConstraint: Constraint.RelativeToParent(p => p.Width),
                        heightConstraint: Constraint.RelativeToParent(p => p.Height));

                    last = section;
                }
            });

            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Equals the position in Sections because the views were added to the layout in the same
        /// order.
        /// </summary>
        int OrderForView(View view) => _relativeLayout.Children.IndexOf(view);

        Type ViewForSection(TELVIDORSection section)
        {
            switch (section)
            {
                case TELVIDORSection.validationDetails:
                    return typeof(ValidationDetailsView);
                case TELVIDORSection.password:
                    return typeof(ChoosePasswordView);
                case TELVIDORSection.phoneNumber:
                    return typeof(PhoneNumberView);
                case TELVIDORSection.oneTimePassword:
                    return typeof(OneTimePasswordView);
                default:
                    // A section without a mapped view type stops view creation with an exception.
                    throw new ArgumentException("Section does not have a corresponding view");
            }
        }
        void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "CurrentSection")
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Index of the first section whose view type matches the current section; if
                    // two sections shared a view type, the earlier one would be chosen.
                    var offset = Sections.IndexOf(Sections.First(v => v.GetType() == ViewForSection(ViewModel.CurrentSection)));

                    // The sequence is materialised here, so every LayoutTo starts on the main thread.
                    var animations = Sections.Select(section =>
                    {
                        var bounds = section.Bounds;
                        var change = OrderForView(section) - offset;

                        // Positions are relative to the target: with width 400 and offset 2,
                        // sections 0, 1 and 2 move to -900, -450 and 0.
                        bounds.X = (Sections.First().Width + Margin) * change;

                        return section.LayoutTo(bounds, 250, Easing.CubicInOut);
                    }).ToList();

                    // Runs right after the animations start, without waiting for them to finish.
                    Sections[offset].SwitchedTo();

                    Task.Run(async () => // we want to run this on another thread because continuations get dispatched to the main thread
                    {
                        await Task.WhenAll(animations);

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // Pin the first section to its final position so the layout keeps the new offset.
                            var newBounds = Sections.First().Bounds;
                            // Matches the X the first section was animated to, for example -900
                            // for offset 2 with width 400.
                            newBounds.X = -offset * (Sections.First().Width + Margin);
                            var xConstraint = BoundsConstraint.FromExpression(() => newBounds);
                            // Replacing only the first section's constraint is enough, since each
                            // other section's X is constrained to the view before it.
                            RelativeLayout.SetBoundsConstraint(Sections.First(), xConstraint);
                            _relativeLayout.ForceLayout();
                        });
                    });
                });

            }
        }
    }
}
