/*
 * A button that starts with a white background and the Popup flat style; nothing else is changed.
 */
using System.Windows.Forms;
using System.Drawing;

namespace jaltaVan
{
    public class CL_Button_Simple : Button
    {
        public CL_Button_Simple()
            : base()
        {
            BackColor = Color.White;
            FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        }
        
    }
}
