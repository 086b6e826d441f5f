// Stand-in for the outside CAD component VectorDraw (not the real component): a plain WinForms control holding its document; renders nothing.
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.Control
{
    public delegate void MouseClickEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseDoubleClickEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseDownEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseUpEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseMoveEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseWheelEventHandler(MouseEventArgs e, ref bool cancel);

    public class VectorDrawBaseControl : UserControl
    {
        public vdDocument ActiveDocument { get; } = new vdDocument();
        public bool DisableVdrawDxf { get; set; }
        /// <summary>
        /// EnableAutoGripOn is only stored in this stub and nothing here reads it, whereas in
        /// VectorDraw it switches automatic grips on for selected figures.
        /// </summary>
        public bool EnableAutoGripOn { get; set; }
        public event MouseClickEventHandler vdMouseClick;
        public event MouseDoubleClickEventHandler vdMouseDoubleClick;
        public event MouseDownEventHandler vdMouseDown;
        public event MouseUpEventHandler vdMouseUp;
        public event MouseMoveEventHandler vdMouseMove;
        public event MouseWheelEventHandler vdMouseWheel;
        protected override void OnMouseClick(MouseEventArgs e) { bool c = false; vdMouseClick?.Invoke(e, ref c); if (!c) base.OnMouseClick(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { bool c = false; vdMouseDoubleClick?.Invoke(e, ref c); if (!c) base.OnMouseDoubleClick(e); }
        protected override void OnMouseDown(MouseEventArgs e) { bool c = false; vdMouseDown?.Invoke(e, ref c); if (!c) base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { bool c = false; vdMouseUp?.Invoke(e, ref c); if (!c) base.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { bool c = false; vdMouseMove?.Invoke(e, ref c); if (!c) base.OnMouseMove(e); }
        protected override void OnMouseWheel(MouseEventArgs e) { bool c = false; vdMouseWheel?.Invoke(e, ref c); if (!c) base.OnMouseWheel(e); }
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            foreach (var l in System.Linq.Enumerable.Append(ActiveDocument.LayOuts, ActiveDocument.Model)) { l.Render.Width = Width; l.Render.Height = Height; }
        }
    }
}

namespace VectorDraw.Professional.Dialogs
{
    // colour picker of the component; the stand-in shows an empty dialog and keeps the colour as given
    public class frmColor : Form { public vdColor Color { get; } public frmColor(vdColor c) { Color = c; Text = "Color"; } }
}
