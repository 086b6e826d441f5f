using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using obmeno.Util;
using ObviZa;

namespace Util
{
	/// <summary>
	/// Summary description for RoundCornerButton.
	/// </summary>
	public class CustomButton : Button
	{
		#region Private

		// Instance Variables
		private Corners m_RoundCorners;		// Which corners to round of the control
		/// <summary>
		/// Passed to AddArc as the arc box size, so the default 8 gives an 8x8 box and a corner
		/// curve about 4 pixels deep.
		/// </summary>
		private int m_CornerRadius = 8;		// Radius of rounded corner
		private CustomButtonState m_eButtonState = CustomButtonState.Normal;	// The state of the button
		/// <summary>
		/// Starts at Normal, the enum's first value, as m_eButtonState does, so the first
		/// OnStateChange call in the Normal state does not invalidate.
		/// </summary>
		private CustomButtonState m_eCurrentState;	// Each time the state is set it is compared to the
		// current button state. If differ the control is
		// invalidated and the state change recorded.
		private Rectangle m_ContentRect;	// The rect on which all drawing is based.

        private Color m_BorderColor = Color.Black;
        private int m_BorderWidth = 1;

        /// <summary>
        /// Border width and color to restore on mouse-up. They change only when a long press fires,
        /// so until then they stay 1 and Black.
        /// </summary>
        private int m_MemBorderWidth = 1;
        private Color m_MemBorderColor = Color.Black;

        private System.Timers.Timer m_LoopButtonTimer;
        private int m_nLongPressedInterval = 1000;
        private bool m_bLongPressed = false;
        private bool m_bLongPressedEnabled = false;
        private bool m_bBorderChanged = false;
        /// <summary>
        /// Once true, PaintBackground strokes with m_BorderColor and m_BorderWidth instead of the
        /// derived shadowLight color.
        /// </summary>
        private bool m_borderSpec = false;

        #endregion Private

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public CustomButton()
		{
            base.FlatStyle = FlatStyle.Flat;

            // SynchronizingObject is this control, so Elapsed runs on the UI thread. The timer is
            // started per press and stops itself after firing once.
            m_LoopButtonTimer = new System.Timers.Timer();
            m_LoopButtonTimer.SynchronizingObject = this;
            m_LoopButtonTimer.Interval = m_nLongPressedInterval;
            m_LoopButtonTimer.Enabled = false;
            m_LoopButtonTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_LoopButtonTimerEvent);
        }
		#endregion Constructor

		#region Public

		#region Properties

		/// <summary>
		/// Read only state of the button.
		/// </summary>
		[Browsable(false)]
		public CustomButtonState ButtonState
		{
			get{return m_eButtonState;}
		}

		/// <summary>
		/// Gets or sets the radius of the rounded corners.
		/// </summary>
		[
		Category("Appearance"),
		DefaultValue(8),
		Description("Defines the radius of the controls RoundedCorners.")
		]
		public int CornerRadius
		{
			get{return m_CornerRadius;}
			set
			{
				if(m_CornerRadius==value) return;
				m_CornerRadius = value;
				Invalidate();
			}
		}

        /// <summary>
        /// Gets or sets the border width of the border line.
        /// </summary>
        [
        Category("Appearance"),
        DefaultValue(1),
        Description("Defines the Width of the controls Border.")
        ]
        public int BorderWidth
        {
            get { return m_BorderWidth; }
            set
            {
                if (m_BorderWidth == value) return;
                m_BorderWidth = value;
                // Any explicit width switches painting to the specified border; see m_borderSpec.
                m_borderSpec = true;
                Invalidate();
            }
        }


        /// <summary>
        /// Gets or sets the border color of the border line.
        /// </summary>
        [
        Category("Appearance"),
        Description("Defines the Color of the controls Border.")
        ]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                if (m_BorderColor == value) return;
                m_BorderColor = value;
                m_borderSpec = true;
                Invalidate();
            }
        }


        /// <summary>
        /// Gets or sets the interval to detect, if the button was long pressed.
        /// </summary>
        [
        Category("Appearance"),
        DefaultValue(1000),
        Description("Defines the interval to detect, if the button was long pressed.")
        ]
        public int LongPressedInterval
        {
            get { return m_nLongPressedInterval; }
            set
            {
                if (m_nLongPressedInterval == value) return;
                m_nLongPressedInterval = value;
                // System.Timers.Timer rejects intervals of zero or less. Such values are stored
                // and returned by the getter, but the running interval stays unchanged.
                if (value > 0) m_LoopButtonTimer.Interval = value;
            }
        }

        /// <summary>
        /// Read only state of the longpressed button.
        /// </summary>
        public bool IsLongPressed
        {
            get { return m_bLongPressed; }
        }

        /// <summary>
        /// Gets or sets , if the long pressed function is enabled.
        /// </summary>
        [
        Category("Appearance"),
        DefaultValue(false),
        Description("Defines, if the button LongPressed feature is enabled.")
        ]
        public bool LongPressedEnabled
        {
            get { return m_bLongPressedEnabled; }
            set
            {
                if (m_bLongPressedEnabled == value) return;
                // Checked only on mouse-down, so changing it does not stop a timer that is already
                // running.
                m_bLongPressedEnabled = value;
            }
        }

        /// <summary>
        /// Gets the default size of the control
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(75, 23); }
        }

		/// <summary>
		/// Gets or sets a value indicating which corners to round.
		/// </summary>
		[
		Category("Appearance"),
		DefaultValue(typeof(Corners),"None"),
		Description("Gets/sets the corners of the control to round."),
		Editor(typeof(RoundCornersEditor), typeof(UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public Corners RoundCorners
		{
			get{return m_RoundCorners;}
			set
			{
				if(m_RoundCorners == value) return;
				m_RoundCorners = value;
				Invalidate();
			}
		}
		#endregion Properties

		#region Draw
		// Draw the bitmap portion of the Button.
		private void DrawImage(Graphics g)
		{
			// ImageIndex -1 means no image. An index outside the list is skipped rather than
			// thrown on.
			if(ImageList == null || ImageIndex==-1) return;

			if(ImageIndex<0 || ImageIndex>=ImageList.Images.Count) return;

			Image image = ImageList.Images[ImageIndex];

			Point ptIcon = Point.Empty;
			// Determine correct position of bitmap
			switch(ImageAlign)
			{
				case ContentAlignment.TopLeft:
					ptIcon.X = m_ContentRect.Left;
					ptIcon.Y = m_ContentRect.Top;
					break;
				case ContentAlignment.TopCenter:
					// Centered over the full control width, not the content rect: width 75 and a
					// 16-pixel image give X = 29.
					ptIcon.X = (Width-image.Width)/2;
					ptIcon.Y = m_ContentRect.Top;
					break;
				case ContentAlignment.TopRight:
					ptIcon.X = m_ContentRect.Right-image.Width;
					ptIcon.Y = m_ContentRect.Top;
					break;
				case ContentAlignment.MiddleLeft:
					ptIcon.X = m_ContentRect.Left;
					ptIcon.Y = (Height-image.Height)/2;
					break;
				case ContentAlignment.MiddleCenter:
					ptIcon.X = (Width-image.Width)/2;
					ptIcon.Y = (Height-image.Height)/2;
					break;
				case ContentAlignment.MiddleRight:
					ptIcon.X = m_ContentRect.Right-image.Width;
					ptIcon.Y = (Height-image.Height)/2;
					break;
				case ContentAlignment.BottomLeft:
					ptIcon.X = m_ContentRect.Left;
					ptIcon.Y = m_ContentRect.Bottom-image.Height;
					break;
				case ContentAlignment.BottomCenter:
					ptIcon.X = (Width-image.Width)/2;
					ptIcon.Y = m_ContentRect.Bottom-image.Height;
					break;
				case ContentAlignment.BottomRight:
					ptIcon.X = m_ContentRect.Right-image.Width;
					ptIcon.Y = m_ContentRect.Bottom-image.Height;
					break;
			}

			// If button is pressed move the image down 1 pixel
			if(ButtonState == CustomButtonState.Pressed) ptIcon.Offset(1,1);
			// Draw the image
			if(Enabled)
				ImageList.Draw(g, ptIcon, ImageIndex);
			//Draw diabled Image
			else
				ControlPaint.DrawImageDisabled(g,image, ptIcon.X, ptIcon.Y, BackColor);
		}

		// Draw the text portion of the button
		private void DrawText(Graphics g)
		{
			SolidBrush brush = new SolidBrush(ForeColor);
			RectangleF rtext = m_ContentRect;

			if(!Enabled) brush.Color = SystemColors.GrayText;

			// Create the stringformat obj and set the format to no wrap.
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

			// If show keyboard cues is true display focus rect
			if(ShowKeyboardCues)
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			else
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
			// Set the vert and horz alignment of the string within the
			// format rect (m_ContentRect)
			switch(TextAlign)
			{
				case ContentAlignment.TopLeft:
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft:
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleCenter:
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Far;
					break;
			}
			// If button pressed move text down 1 px
			if(ButtonState == CustomButtonState.Pressed) rtext.Offset(1,1);
            // Determine if draw enabled or disabled
            if(Enabled)
                g.DrawString(Text, Font, brush, rtext, format);
            else
                ControlPaint.DrawStringDisabled(g,Text,Font,BackColor,rtext,format);
        }

		// Paints the parent background and the button face with its border
		protected void PaintBackground(PaintEventArgs pevent)
        {
			// Saving the graphics container
			GraphicsContainer containerSave = pevent.Graphics.BeginContainer();

			// Setting the clip rectangle to which the parent background has to be applied
			Rectangle rt = Bounds;

			// Translating the co-ordinates of the clip rectangle
			pevent.Graphics.TranslateTransform(-Left,-Top);

			// Creating new PainEventArgs 
			PaintEventArgs pArg = new PaintEventArgs(pevent.Graphics,rt);

            // Raising the OnPaint Event of the parent
            InvokePaintBackground(Parent,pArg);
            // With the translation above, the parent paints the part of itself that lies under
            // this control, so the area outside the rounded path shows the parent.
            InvokePaint(Parent, pArg);

            // Setting to the original state of graphics
            pevent.Graphics.ResetTransform();

			// Returning the graphics container to its previous state
			pevent.Graphics.EndContainer(containerSave);

            // Set smoothing
            pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Highlight is the top color of the vertical gradient and shadow the bottom one. Hot
            // uses a lighter top, and Pressed fills flat with BackColor.
            Color highlight;
            Color shadow;
            // Draw the button borders
            // Determine the colors to use based on the button state.
            Color shadowDark = DarkenColor(BackColor, 10);
            // Also used as the border color when no border was specified.
            Color shadowLight = DarkenColor(BackColor, 25);
            Color highlightDark = LightenColor(BackColor, 25);
            Color highlightLight = LightenColor(BackColor, 60);
            if (ButtonState == CustomButtonState.Hot)
            {
                highlight = highlightDark;
                shadow = shadowDark;
            }
            else
                if (ButtonState == CustomButtonState.Pressed)
                {
                    highlight = BackColor;
                    shadow = BackColor;
                }
                else
                {
                    highlight = BackColor;
                    shadow = shadowDark;
                }
            // Draw button with rounded corners
            Rectangle rButton = ClientRectangle;
            GraphicsPath gp = RoundRectangle(rButton, CornerRadius, RoundCorners);
            LinearGradientBrush gradientBrush = new LinearGradientBrush(rButton, highlight, shadow, LinearGradientMode.Vertical);
            Blend blend = new Blend();
            // The top 45% is pure highlight and the bottom 45% pure shadow, with the change in the
            // middle 10%. At 23 pixels high that band is about rows 10 to 12.
            blend.Positions = new float[] { 0f, 0.45f, 0.55f, 1f };
            blend.Factors = new float[] { 0f, 0f, 1f, 1f };
            gradientBrush.Blend = blend;

            //gradient brush
            pevent.Graphics.FillPath(gradientBrush, gp);
            gradientBrush.Dispose();
            Pen p;
            //use the specified border if set, otherwise a dark border
            if (m_borderSpec)
            {
                p = new Pen(m_BorderColor, m_BorderWidth);
            }
            else
            {
                // Default pen width is 1.
                p = new Pen(shadowLight);
            }
                pevent.Graphics.DrawPath(p, gp);

            
            p.Dispose();

            // Find the largest possible display space for the text and bitmap
            bool bFound = false;
			
			// Shrinks the client rect by one pixel per side until all four corners fall inside the
			// path. The Inflate still runs after a match, so the result is one pixel further
			// inside. If nothing fits, the loop ends on an empty rect.
			while(!bFound && rButton.Width >= 1 && rButton.Height >= 1)
			{
				bFound = gp.IsVisible(rButton.Left, rButton.Top) &&
					gp.IsVisible(rButton.Right, rButton.Top) &&
					gp.IsVisible(rButton.Left, rButton.Bottom) &&
					gp.IsVisible(rButton.Right, rButton.Bottom);
				rButton.Inflate(-1, -1);
			}

			// Set the findest display rect.
			m_ContentRect = rButton;
		}

        // Draw focus rect.
		private void DrawFocus(Graphics g)
		{
			// m_ContentRect is set by PaintBackground, so this must run after it. The 1-pixel
			// inflate puts the focus rect just outside the content area.
			Rectangle rfocus = m_ContentRect;
			rfocus.Inflate(1,1);

			if(Focused && ShowFocusCues && TabStop) ControlPaint.DrawFocusRectangle(g, rfocus, ForeColor, BackColor);
		}

		// Loop button timer event
        private void m_LoopButtonTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes the long press fire once per press. The current border is
            // remembered for ResetBorder, then the width is doubled and the color set to red. The
            // repaint comes from the BorderColor setter, since the width is written to the field
            // directly.
            if (!m_LoopButtonTimer.Enabled) return;
            m_LoopButtonTimer.Stop();
            m_bLongPressed = true;
            m_bBorderChanged = true;
            m_MemBorderColor = this.BorderColor;
            m_MemBorderWidth = m_BorderWidth;
            this.m_BorderWidth *= 2;
            this.BorderColor = Color.Red;
            
        }

        // Reset button border
        private void ResetBorder()
        {
            // The BorderColor setter below sets m_borderSpec again whenever the remembered color
            // differs from the current one.
            if (!m_bBorderChanged) return;
            m_bBorderChanged = false;
            m_borderSpec = false;
           m_BorderWidth = m_MemBorderWidth; 
           this.BorderColor = m_MemBorderColor;
        }

        // RoundRectangle private function:
		//
		// Creates a graphics path based on passed in rect that has passed in
		// rounded corners.
		//
		// This function is solely for drawing a rect, NOT getting a rounded
		// rect for a clip region.
		private GraphicsPath RoundRectangle(Rectangle r, int radius, Corners corners)
		{
			// Decrement the right and bottom because this function solely
			// for drawing the border of a control.
			r.Width -= 1;
			r.Height -= 1;

			// Reduce radius to lenght of shorter side if necessary
			if(radius>r.Width) radius = r.Width;
			if(radius>r.Height) radius = r.Height;

			GraphicsPath gp = new GraphicsPath();

			// Top left corner.
			if(radius>0)
			{
				// An unrounded corner gets a zero-length line at the corner point so the
				// neighbouring edges meet there square. With radius 0, the top left adds the whole
				// rect instead.
				if((corners & Corners.TopLeft) == Corners.TopLeft)
					gp.AddArc(r.Left, r.Top, radius, radius, 180, 90);
				else
					gp.AddLine(r.Left, r.Top, r.Left, r.Top);
			}
			else
				gp.AddRectangle(r);

			// Top right corner.
			if(radius>0 && (corners & Corners.TopRight) == Corners.TopRight)
				gp.AddArc(r.Right-radius, r.Top, radius, radius, 270, 90);
			else
				gp.AddLine(r.Right, r.Top, r.Right, r.Top);

			// Bottom right corner
			if(radius>0 && (corners & Corners.BottomRight) == Corners.BottomRight)
				gp.AddArc(r.Right-radius, r.Bottom-radius, radius, radius, 0, 90);
			else
				gp.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);

			// Bottom left corner
			if(radius>0 && (corners & Corners.BottomLeft) == Corners.BottomLeft)
				gp.AddArc(r.Left, r.Bottom-radius, radius, radius, 90, 90);
			else
				gp.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);

			// Close the figure.
			gp.CloseFigure();

			return gp;
		}

        // Darkens a color by a percent 0-100
        private Color DarkenColor(Color colorIn, int percent)
        {
            if (percent < 0 || percent > 100)
                throw new ArgumentOutOfRangeException("percent");

            int alpha = colorIn.A;
            // Subtracts percent of each channel and truncates: R 200 at 10 gives 200 - 20 = 180.
            // Results stay in 0..255 because percent is limited to 0..100.
            int red = colorIn.R - (int)((colorIn.R / 100f) * percent);
            int green = colorIn.G - (int)((colorIn.G / 100f) * percent);
            int blue = colorIn.B - (int)((colorIn.B / 100f) * percent);

            return Color.FromArgb(alpha, red, green, blue);
        }

        // Lifts a color up a percent 0-100
        private Color LightenColor(Color colorIn, int percent)
        {
            if (percent < 0 || percent > 100)
                throw new ArgumentOutOfRangeException("percent");

            int alpha = colorIn.A;
            // Moves each channel toward 255 by percent of the remaining gap: R 100 at 60 gives 100
            // + 155 * 0.6 = 193.
            int red = (int)(colorIn.R + (((255f - colorIn.R) / 100f) * percent));
            int green = (int)(colorIn.G + (((255f - colorIn.G) / 100f) * percent));
            int blue = (int)(colorIn.B + (((255f - colorIn.B) / 100f) * percent));

            return Color.FromArgb(alpha, red, green, blue);

        }
        #endregion Draw

        #region Overrides

        // Checks if the state has changed.
		// If the state has changed the new state is recorded
		// and the control is invalidated.
		private void OnStateChange(EventArgs e)
		{
			// Only real state changes invalidate, so repeated mouse moves within one state cause
			// no repaint.
			if(ButtonState == m_eCurrentState)
				return;

			m_eCurrentState = ButtonState;

			Invalidate();
		}

		// Overrides Base
		protected override void OnMouseLeave(EventArgs e)
		{
            // Leaving the control cancels a pending long press. IsLongPressed is cleared after the
            // base handler runs.
            m_LoopButtonTimer.Stop();

			base.OnMouseLeave(e);
            m_bLongPressed = false;
            // The default button keeps the Focused look after the mouse leaves.
            if (IsDefault)
				m_eButtonState = CustomButtonState.Focused;
			else
				m_eButtonState = CustomButtonState.Normal;
			OnStateChange(EventArgs.Empty);
		}

		// Overrides Base
		protected override void OnMouseDown(MouseEventArgs e)
		{
            m_bLongPressed = false;
            // The timer starts for any mouse button, while only the left button sets Pressed
            // below.
            if(m_bLongPressedEnabled) m_LoopButtonTimer.Start();

			base.OnMouseDown(e);

			if(e.Button==MouseButtons.Left)
			{
				Focus();
				m_eButtonState = CustomButtonState.Pressed;
			}
			OnStateChange(EventArgs.Empty);
		}

		// Overrides Base
		protected override void OnMouseUp(MouseEventArgs e)
		{
            m_LoopButtonTimer.Stop();

            // The border is restored before base.OnMouseUp raises Click. IsLongPressed stays set
            // through Click and is cleared only on the next press, mouse leave or focus loss.
            ResetBorder();
            base.OnMouseUp(e);
			m_eButtonState = CustomButtonState.Focused;

			OnStateChange(EventArgs.Empty);
		}

		// Overrides Base
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// Create a rect the size of the button and test if the cursor
			// is within it.
			if(new Rectangle(Point.Empty, Size).Contains(e.X,e.Y) &&
				e.Button==MouseButtons.Left)
				m_eButtonState = CustomButtonState.Pressed;
			else
				m_eButtonState = CustomButtonState.Hot;
		
			OnStateChange(EventArgs.Empty);
		}

		// Overrides Base
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Set without OnStateChange, so this alone does not invalidate.
			m_eButtonState = CustomButtonState.Focused;

			// When button receives focus notify the parent that it
			// is the default button by changing the parents
			// acceptbutton to this button
			NotifyDefault(true);
		}

		// Overrides Base
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
            m_bLongPressed = false;
            // Only notify parent if the form has the focus. Otherwise the
            // form will steal the focus on some occassions.
            if (FindForm().Focused)
				NotifyDefault(false);

			// Reset button to normal state.
			m_eButtonState = CustomButtonState.Normal;
		}

		// Overrides Base
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if(Enabled)
				m_eButtonState = CustomButtonState.Normal;
			else
			{
                // Disabling stops a pending long press so it cannot fire on a disabled button.
                m_LoopButtonTimer.Stop();

                m_eButtonState = CustomButtonState.Disabled;
            }
			OnStateChange(EventArgs.Empty);
		}
        #region OnPaint
        // Overides base
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The parent background, face and border are all drawn here. OnPaint calls the same
            // method again.
            PaintBackground(pevent);
        }

        // Overides base
        protected override void OnPaint(PaintEventArgs e)
		{
            try
            {
                // The base paint runs first so the custom drawing below covers it. PaintBackground
                // must come before the image, text and focus steps because it sets m_ContentRect.
                base.OnPaint(e);
                PaintEventArgs pe = e;
                pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                PaintBackground(e);

                DrawImage(pe.Graphics);
                DrawText(e.Graphics);
                DrawFocus(e.Graphics);
            }
            catch (Exception ex)
            {
                // Paint exceptions are logged and not rethrown, so the button may be left partly
                // drawn.
                Logger.writeToLogFile("CustomButton_OnPaint: " + ex.Message);
            }
        }
        #endregion OnPaint

        // Overides base
        protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged(e);
			// The parent shows through outside the rounded path, so a change to its color or image
			// needs a repaint here.
			Invalidate();
		}

		// Overides base
		protected override void OnParentBackgroundImageChanged(EventArgs e)
		{
			base.OnParentBackgroundImageChanged(e);
			Invalidate();
		}

		#endregion Overrides
		#endregion Public
	}
	#region Enumerations
	#region CustomButtonState
	/// <summary>
	/// Flags the possible states a button can be in.
	/// </summary>
	public enum CustomButtonState
	{
		Normal,		// Standard un focused button
		Hot,		// Mouse hovering over button
		Focused,	// Button has focus
		Pressed,	// Left mouse button down on button.
		Disabled	// Disabled button.
	}
	#endregion CustomButtonState
	#endregion Enumerations

	#region Base Class overrides / Editors
	#region RoundCorners Editor
	/// <summary>
	/// Custom editor for RoundedCorners property.
	/// </summary>
	public class RoundCornersEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Values that are not Corners, or a missing provider, come back unchanged.
			if(value.GetType() != typeof(Corners) || provider == null)
				return value;

			// get editor service
			IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			if(editorService != null)
			{
				// Create checklistbox
				CheckedListBox clbCorners = new CheckedListBox();
				clbCorners.BorderStyle = BorderStyle.None;
				clbCorners.CheckOnClick=true;

				// Add items to checklistbox and determine state of each item
				clbCorners.Items.Add("TopLeft", (((CustomButton)context.Instance).RoundCorners & Corners.TopLeft) == Corners.TopLeft);
				clbCorners.Items.Add("TopRight", (((CustomButton)context.Instance).RoundCorners & Corners.TopRight) == Corners.TopRight);
				clbCorners.Items.Add("BottomLeft", (((CustomButton)context.Instance).RoundCorners & Corners.BottomLeft) == Corners.BottomLeft);
				clbCorners.Items.Add("BottomRight", (((CustomButton)context.Instance).RoundCorners & Corners.BottomRight) == Corners.BottomRight);
				// show the listbox
				editorService.DropDownControl(clbCorners);

				Corners ret = Corners.None;

				// enum through checked items and get corners flags
				foreach(object item in clbCorners.CheckedItems)
				{
					// The item strings must match Corners member names for Enum.Parse. Checked
					// items are OR-ed together, and none checked gives Corners.None.
					ret |= (Corners)Enum.Parse(typeof(Corners), item.ToString());
				}

				// Clean up
				clbCorners.Dispose();
				editorService.CloseDropDown();

				// Return value
				return ret;
			}

			return value;
		}
    }

        #endregion RoundCorners Editor

    #endregion Base Class overrides / Editors
}
