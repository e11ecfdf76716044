using System;
using ZendaLio.Forms.ValueConverters;
using Xamarin.Forms;
namespace ZendaLio.Forms.Views
{
	/// <summary>
	/// Clock icon with a friendly time label.
	/// </summary>
	public class TimeLayoutView : StackLayout
	{
		/// <summary>
		/// The default hour hand degrees.
		/// </summary>
		private const double DefaultHourHandDegrees = 60;
		/// <summary>
		/// The default size of the clock.
		/// </summary>
		private const double DefaultClockSize = 16;
		/// <summary>
		/// The default size of the text.
		/// </summary>
		private const double DefaultTextSize = 10;

		/// <summary>
		/// The date time.
		/// </summary>
		private DateTimeOffset? _dateTime;

		/// <summary>
		/// The clock image.
		/// </summary>
		private LayoutImageView _clockFace;

		/// <summary>
		/// The clock hour hand.
		/// </summary>
		private LayoutImageView _clockHourHand;

		/// <summary>
		/// The clock minute hand.
		/// </summary>
		private LayoutImageView _clockMinuteHand;

		/// <summary>
		/// The clock layout.
		/// </summary>
		private AbsoluteLayout _clockLayout;

		/// <summary>
		/// Clock style backing variable.
		/// </summary>
		private ClockFaceStyle _clockStyle;

		/// <summary>
		/// The alignment.
		/// </summary>
		private TimeAlignment _alignment;

		/// <summary>
		/// The color of the time.
		/// </summary>
		private TimeColor _timeColor;

		/// <summary>
		/// The clock time text.
		/// </summary>
		private Label _clockTimeText;

	    /// <summary>
	    /// Gets or sets the date time.
	    /// </summary>
	    /// <value>The date time.</value>
	    public DateTimeOffset? DateTime
		{
			get
			{
				return _dateTime;
			}
			set
			{
				// Stores first because SetClockTimeTo reads _dateTime for the label text, not its
				// argument.
				_dateTime = value;
				SetClockTimeTo(_dateTime);
			}
		}

		/// <summary>
		/// Adjusts the style of the clock between dynamic(displaying the correct time)
		/// and static(displaying a fixed hour hand position)
		/// </summary>
		/// <value>The clock style.</value>
		public ClockFaceStyle ClockStyle
		{
			get
			{
				return _clockStyle;
			}
			set
			{
				// Re-applies the stored time so switching style immediately moves or resets the
				// hands.
				_clockStyle = value;
				SetClockTimeTo(_dateTime);
			}
		}

		/// <summary>
		/// Gets or sets the alignment.
		/// </summary>
		/// <value>The alignment.</value>
		public TimeAlignment Alignment
		{
			get
			{
				return _alignment;
			}
			set
			{
				_alignment = value;
				SetClockAlignmentTo(_alignment);
			}
		}

		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		/// <value>The color.</value>
		public TimeColor Color
		{
			get
			{
				return _timeColor;
			}
			set
			{
				_timeColor = value;
				SetClockColorTo(_timeColor);
			}
		}


		/// <summary>
		/// Gets or sets the size of the font.
		/// </summary>
		/// <value>The size of the font.</value>
		public double FontSize
		{
			get
			{
				return _clockTimeText.FontSize;
			}
			set
			{
				_clockTimeText.FontSize = value;
			}
		}


	    /// <summary>
	    /// Initializes a new instance of the <see cref="ZendaLio.Forms.Views.TimeLayoutView"/> class.
	    /// </summary>
	    public TimeLayoutView()
		{
			VerticalOptions = LayoutOptions.CenterAndExpand;
			HorizontalOptions = LayoutOptions.EndAndExpand;
			Orientation = StackOrientation.Horizontal;
			_clockTimeText = new Label
			{
				Text = "",
			    TextColor = Xamarin.Forms.Color.White,
				FontSize = DefaultTextSize,
				FontFamily = "Lato-Medium",
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center,
				AutomationId = "DateLabel"
			};
			// Must run before _clockLayout is built. It creates the three hand/face images the
			// layout's Children list needs; _clockLayout is still null here, so the remove/add
			// steps are skipped.
			SetClockColorTo(TimeColor.WhiteColor);
			_clockLayout = new AbsoluteLayout
			{
				WidthRequest = DefaultClockSize,
				HeightRequest = DefaultClockSize,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Children = { _clockFace, _clockMinuteHand, _clockHourHand },
				AutomationId = "ClockIcon"
			};
			// Also set implicitly by the enum default, so the hour hand has already been placed at
			// the fixed angle by SetClockColorTo.
			_clockStyle = ClockFaceStyle.Static;
			// Passes a non-null value so the hands are positioned. The label stays empty until
			// DateTime is set, because the text comes from _dateTime.
			SetClockTimeTo(DateTimeOffset.UtcNow);
			SetClockAlignmentTo(TimeAlignment.Left);
			_clockHourHand.WidthRequest = _clockFace.WidthRequest = _clockMinuteHand.WidthRequest = this.Height;
			_clockHourHand.HeightRequest = _clockFace.HeightRequest = _clockMinuteHand.HeightRequest = this.Height;
			Children.Add(_clockLayout);
			Children.Add(_clockTimeText);
	    }

		/// <summary>
		/// Sets the clock alignment to.
		/// </summary>
		/// <param name="alignment">Alignment.</param>
		private void SetClockAlignmentTo(TimeAlignment alignment)
		{
			if (alignment == TimeAlignment.Left)
			{
				this.HorizontalOptions = LayoutOptions.Start;
				_clockLayout.HorizontalOptions = LayoutOptions.Start;
			}
			else
			{
				this.HorizontalOptions = LayoutOptions.EndAndExpand;
				_clockLayout.HorizontalOptions = LayoutOptions.EndAndExpand;
			}
		}

		/// <summary>
		/// Sets the color of the clock to that of the passed in TimeColor
		/// </summary>
		/// <param name="color">Color.</param>
		private void SetClockColorTo(TimeColor color)
		{
			string clockColor = "";
			if (color == TimeColor.GrayColor)
			{
				clockColor = "gray";
				_clockTimeText.TextColor = Xamarin.Forms.Color.Gray;
			}
			else
			{
				clockColor = "white";
				_clockTimeText.TextColor = Xamarin.Forms.Color.White;
			}
			if (_clockLayout != null)
			{
				// Old images are detached before new ones replace the fields; otherwise the
				// previous color's images would stay in the layout.
				_clockLayout.Children.Remove(_clockFace);
				_clockLayout.Children.Remove(_clockHourHand);
				_clockLayout.Children.Remove(_clockMinuteHand);
			}
			// File names follow clock_icon_{edge|hour|minute}_{white|gray}.png.
			_clockFace = NewImage.FromFile("clock_icon_edge_" + clockColor + ".png");
			_clockHourHand = NewImage.FromFile("clock_icon_hour_" + clockColor + ".png");
			_clockMinuteHand = NewImage.FromFile("clock_icon_minute_" + clockColor + ".png");
			if (_clockLayout != null)
			{
				_clockLayout.Children.Add(_clockFace);
				_clockLayout.Children.Add(_clockHourHand);
				_clockLayout.Children.Add(_clockMinuteHand);
			}
			// New images start unrotated, so the hands are re-applied. The stored time is used,
			// or the current time when none is set.
			SetClockTimeTo(_dateTime ?? DateTimeOffset.UtcNow);
		}

		/// <summary>
		/// Sets the clock time to.
		/// </summary>
		/// <param name="timeStamp">Time stamp.</param>
		private void SetClockTimeTo(DateTimeOffset? timeStamp)
		{
			// With no time, only the label is cleared; hand rotations are left as they were.
			if (timeStamp == null)
			{
				_clockTimeText.Text = string.Empty;
				return;
			}
			if (_clockStyle == ClockFaceStyle.Dynamic)
			{
				double hourHandAngle = timeStamp.Value.Hour;
				double minuteHandAngle = timeStamp.Value.Minute;
				// Folds 13–23 onto the 12-hour dial. Hour 12 stays 12 (360°, the same as 0°).
				if (hourHandAngle > 12)
				{
					hourHandAngle -= 12;
				}
			    // 30° per hour plus 0.5° per minute, so the hand creeps between hours. For
			    // example, 15:30 gives 3*30 + 30*0.5 = 105°, and the minute hand gets 30*6 = 180°.
			    hourHandAngle = hourHandAngle * 30 + minuteHandAngle * .5;
				minuteHandAngle *= 6;
				_clockHourHand.Rotation = hourHandAngle;
				_clockMinuteHand.Rotation = minuteHandAngle;
			}
			else
			{
				// Static style fixes only the hour hand; the minute hand keeps whatever rotation
				// it already has.
				_clockHourHand.Rotation = DefaultHourHandDegrees;
			}
			// Text always reflects _dateTime regardless of timeStamp. The converter is called
			// without target type, parameter or culture.
			_clockTimeText.Text = (string)new FriendlyDateConverter().Convert(_dateTime, null, null, null);
		}

		/// <summary>
		/// Defined styles for the clock face.
		/// </summary>
		public enum ClockFaceStyle { Static, Dynamic }

		/// <summary>
		/// The text alignement options.
		/// </summary>
		public enum TimeAlignment { Left, Right }

		/// <summary>
		/// Defined styles for the time color.
		/// </summary>
		public enum TimeColor { WhiteColor, GrayColor }
    }
}
