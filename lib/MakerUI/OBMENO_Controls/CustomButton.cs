using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OBMENO_Controls
{
    /// <summary>Corners of a CustomButton to round (Upper/Lower are the callers' other spelling of Top/Bottom).</summary>
    [Flags]
    public enum Corners
    {
        None = 0, TopLeft = 1, TopRight = 2, BottomLeft = 4, BottomRight = 8,
        UpperLeft = TopLeft, UpperRight = TopRight, LowerLeft = BottomLeft, LowerRight = BottomRight,
        All = TopLeft | TopRight | BottomLeft | BottomRight
    }

    /// <summary>Touch button with rounded corners, an active (toggle) state and its own disabled colours.</summary>
    public class CustomButton : Button
    {
        private bool m_Active;
        private Color m_NormalBack = Color.Empty;
        private string m_NormalText;
        private Image m_NormalImage;
        private int m_NormalImageIndex = -1;

        public Corners RoundCorners { get; set; }
        public int CornerRadius { get; set; }
        public bool Translate { get; set; }
        public Color MarkerColor { get; set; }
        public Color BlinkColor { get; set; }
        public Color BorderColor { get; set; }
        public Color DisabledTextColor { get; set; } = Color.Gray;
        public Color DisabledBackColor { get; set; } = Color.LightGray;
        public bool DisableImage { get; set; }
        public bool IsToggle { get; set; }
        public Color ActiveBackColor { get; set; } = Color.Empty;
        public string ActiveText { get; set; } = "";
        public Image ActiveBackgroundImage { get; set; }
        public int ActiveImageIndex { get; set; } = -1;

        /// <summary>Active state: shows the Active* look while set (given ones only) and the normal look again when cleared.</summary>
        public bool Active
        {
            get { return m_Active; }
            set
            {
                if (m_Active == value) return;
                if (value) { m_NormalBack = BackColor; m_NormalText = Text; m_NormalImage = BackgroundImage; m_NormalImageIndex = ImageIndex; }
                m_Active = value;
                if (!ActiveBackColor.IsEmpty) BackColor = value ? ActiveBackColor : m_NormalBack;
                if (!string.IsNullOrEmpty(ActiveText)) Text = value ? ActiveText : m_NormalText;
                if (ActiveBackgroundImage != null) BackgroundImage = value ? ActiveBackgroundImage : m_NormalImage;
                if (ActiveImageIndex >= 0) ImageIndex = value ? ActiveImageIndex : m_NormalImageIndex;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (IsToggle) Active = !Active;
            base.OnClick(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (CornerRadius <= 0 || RoundCorners == Corners.None || Width <= 0 || Height <= 0) { Region = null; return; }
            int d = Math.Min(2 * CornerRadius, Math.Min(Width, Height));
            GraphicsPath gp = new GraphicsPath();
            Rectangle r = new Rectangle(0, 0, Width, Height);
            AddCorner(gp, RoundCorners & Corners.TopLeft, r.Left, r.Top, d, 180);
            AddCorner(gp, RoundCorners & Corners.TopRight, r.Right - d, r.Top, d, 270);
            AddCorner(gp, RoundCorners & Corners.BottomRight, r.Right - d, r.Bottom - d, d, 0);
            AddCorner(gp, RoundCorners & Corners.BottomLeft, r.Left, r.Bottom - d, d, 90);
            gp.CloseFigure();
            Region = new Region(gp);
        }

        private static void AddCorner(GraphicsPath gp, Corners round, int x, int y, int d, float start)
        {
            if (round != Corners.None) gp.AddArc(x, y, d, d, start, 90);
            else
            {
                // square corner: the corner point of the d×d box in the direction of the arc
                int cx = start == 180 || start == 90 ? x : x + d, cy = start == 180 || start == 270 ? y : y + d;
                gp.AddLine(cx, cy, cx, cy);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (Enabled) return;
            using (SolidBrush b = new SolidBrush(DisabledBackColor)) pevent.Graphics.FillRectangle(b, ClientRectangle);
            if (!DisableImage && BackgroundImage != null) pevent.Graphics.DrawImage(BackgroundImage, ClientRectangle);
            TextRenderer.DrawText(pevent.Graphics, Text, Font, ClientRectangle, DisabledTextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
