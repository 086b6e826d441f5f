/*
 * Shows one object's type, point number, description, code, layer and coordinates in a fixed
 * dialog that Ok, Cancel or the close picture end with the matching DialogResult. Callers fill the
 * labels through write-only properties and read the edited description back through DescrVal. When
 * built from a PolyLine3D, it shows the first vertex to two decimals, and the plus and minus
 * buttons step an index through the vertices, hiding a button when the index reaches that end.
 * Clicking the description opens an on-screen keyboard for its leading part, and dragging the
 * title label moves the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using aldenor.GEO;
using zendeNia.Global;
using Util;
using Corners = ObviZa.Corners;

namespace garviLor
{
  public class FRM_ObjectInfo : Form
  {
    OBMENOTastatur.TastaturAlpha frm;
    PolyLine3D m_polyline;
    /// <summary>
    /// Index of the vertex whose coordinates are shown; it stays between 0 and plMax.
    /// </summary>
    int plIndex = 0;
    /// <summary>
    /// Last valid vertex index, Count - 1, so an empty polyline gives -1 and the plus handler never
    /// indexes into it.
    /// </summary>
    int plMax = 0;
    Point mousePosition;
    bool moveWindow = false;

    private Label LBL_ObjectInfo;
    private PictureBox pictureBox1;
    private CustomButton BUT_Ok;
    private CustomButton BUT_Cancel;
    private ImageList imageList1;
    private Label label3;
    private Label LBL_Typ;
    private Label LBL_PointNo;
    private Label LBL_Coordinates;
    private Label LBL_Anhang;
    private Label LBL_Layer;
    private Label LBL_Code;
    private Label LBL_Descr;
    private Label LBL_X;
    private Label LBL_Y;
    private Label LBL_Z;
    private Label LBL_TypValue;
    private Label LBL_PointNoValue;
    private Label LBL_CodeVal;
    private Label LBL_LayerVal;
    private Label LBL_AttachmentVal;
    private TextBox textBox1;
    private CustomButton BUT_Minus;
    private CustomButton BUT_Plus;
    private IContainer components = null;

    public FRM_ObjectInfo()
    {
      InitializeComponent();
      // Runs after InitializeComponent because the labels exist only then; it replaces their
      // designer text.
      Translate();
    }

    public FRM_ObjectInfo(PolyLine3D polyline)
      : this()
    {
      // With no vertices the coordinate labels keep their designer text "X: ", "Y: ", "Z: ".
      plMax = polyline.Count - 1;
      if (polyline.Count > 0)
      {
        Point3D p = polyline[0];
        XVal = string.Format("{0:F2}", p.X);
        YVal = string.Format("{0:F2}", p.Y);
        ZVal = string.Format("{0:F2}", p.Z);
      }
      // Minus starts hidden because index 0 is the first vertex; Plus stays visible even for a
      // single vertex, where clicking it changes nothing.
      BUT_Minus.Visible = false;
      m_polyline = polyline;
			plIndex = 0;
    }

    private void Translate()
    {
      LBL_ObjectInfo.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_ObjektInfo", "ObjektInfo");
      LBL_PointNo.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Punktnummer", "Punktnummer");
      LBL_Descr.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Beschreibung", "Beschreibung");
      LBL_Code.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Code", "Code");
      LBL_Layer.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Layer", "Layer");
      LBL_Anhang.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Anhang", "Anhang");
      LBL_Coordinates.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Koordinaten", "Koordinaten");
      
    }

    public void OkButtonShow(bool show)
    {
      BUT_Ok.Visible = show;
    }
    public void CancelButtonShow(bool show)
    {
      BUT_Cancel.Visible = show;
    }

    public string TypVal
    {
      set { LBL_TypValue.Text = value; }
    }

    public string DescrVal
    {
      get { return textBox1.Text; }
      set { textBox1.Text = value; }
    }

    public string CodeVal
    {
      set { LBL_CodeVal.Text = value; }
    }

    public string PointNoVal
    {
      set { LBL_PointNoValue.Text = value; }
    }

    public string LayerVal
    {
      set { LBL_LayerVal.Text = value; }
    }

    public string XVal
    {
      // The coordinate labels use the prefixes R, H and Z, not the X and Y set in the designer.
      set { LBL_X.Text = "R: " + value;  }
    }
    public string YVal
    {
      set { LBL_Y.Text = "H: " + value; }
    }
    public string ZVal
    {
      set { LBL_Z.Text = "Z: " + value; }
    }

    public TextBox DescrTextBox
    {
      get { return textBox1; }
      set { textBox1 = value; }
    }

    private void textBox1_Clicked(object sender, EventArgs e)
    {
      // Any earlier keyboard is disposed first, so the branch below runs on every click.
      if (frm != null)
      {
        frm.Dispose();
      }
      if (frm == null || frm.IsDisposed)
      {
        string sPointName = textBox1.Text;
        string sPointName0 = string.Empty;
        string sPointName1 = string.Empty;
        // Splits the text into a prefix for the keyboard and a suffix kept as is. For "Mauer Ost
        // 12" the last space gives "Mauer Ost", the space before that cuts it to "Mauer", and the
        // suffix becomes " Ost 12". For "A 7" the prefix is "A" and the suffix is " 7". Text
        // without a space, or equal to the fixed literal, is edited whole with an empty suffix.
        int nIndex = sPointName.LastIndexOf(" ");

        if (nIndex >= 0 && sPointName != "aus OBMENO-Navi aufgenommen")
        {
          sPointName0 = sPointName.Substring(0, nIndex);
          int nIndex2 = sPointName0.LastIndexOf(" ");
          if (nIndex2 >= 0)
            sPointName0 = sPointName0.Substring(0, nIndex2);

          // If the prefix is one character or less, the suffix is the text after that prefix.
          if (sPointName0.Length > 1)
            sPointName1 = sPointName.Replace(sPointName0, "");
          else
            sPointName1 = sPointName.Substring(sPointName0.Length);
        }
        else
        {
          sPointName0 = sPointName;
        }

        // A throwaway TextBox carries the prefix into the keyboard dialog and back, so textBox1
        // changes only when that dialog returns OK.
        TextBox tbPointName = new TextBox();
        tbPointName.Text = sPointName0;
        frm = new OBMENOTastatur.TastaturAlpha(tbPointName);
        frm.TopMost = true;

        frm.ShowDialog();
        if (frm.DialogResult == DialogResult.OK)
        {
          textBox1.Text = tbPointName.Text + sPointName1;
        }
      }
    }


    public void ShowPointNo(bool show)
    {
      if (show)
      {
        LBL_PointNo.Visible = true;
        LBL_PointNoValue.Visible = true;
      }
      else
      {
        LBL_PointNo.Visible = false;
        LBL_PointNoValue.Visible = false;
      }
    }

    public void ShowPlusMinus(bool show)
    {
      if (show)
      {
        BUT_Plus.Visible = true;
        BUT_Minus.Visible = true;
      }
      else
      {
        BUT_Plus.Visible = false;
        BUT_Minus.Visible = false;
      }

    }

    private void BUT_Ok_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
      Close();
    }

    private void BUT_Cancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      Close();
    }

    private void BUT_Minus_Click(object sender, EventArgs e)
    {
      // Stepping back from any index leaves a next vertex, so Plus is shown again afterwards.
      if (plIndex > 0)
      {
        plIndex--;
        Point3D p = m_polyline[plIndex];
        XVal = string.Format("{0:F2}", p.X);
        YVal = string.Format("{0:F2}", p.Y);
        ZVal = string.Format("{0:F2}", p.Z);
        if (plIndex == 0)
          BUT_Minus.Visible = false;
        else
          BUT_Minus.Visible = true;
      }

      BUT_Plus.Visible = true;
    }

    private void BUT_Plus_Click(object sender, EventArgs e)
    {
      // Minus is shown once the index is past the first vertex, so a click at the last vertex
      // still keeps it visible.
      if (plIndex < plMax)
      {
        plIndex++;
        Point3D p = m_polyline[plIndex];
        XVal = string.Format("{0:F2}", p.X);
        YVal = string.Format("{0:F2}", p.Y);
        ZVal = string.Format("{0:F2}", p.Z);
        if (plIndex == plMax)
          BUT_Plus.Visible = false;
        else
          BUT_Plus.Visible = true;
      }
      if(plIndex>0)
        BUT_Minus.Visible = true;
    }

    private void LBL_ObjectInfo_MouseDown(object sender, MouseEventArgs e)
    {
      moveWindow = true;
      // Keeps the grab point relative to the label. The label sits at the top-left of the client
      // area, so MouseMove subtracts it from the screen cursor: grab at (100, 20) with the cursor
      // at (600, 300) puts the form at (500, 280).
      mousePosition = new Point(e.X, e.Y);
    }

    private void LBL_ObjectInfo_MouseMove(object sender, MouseEventArgs e)
    {
      if (moveWindow)
      {
        Location = new System.Drawing.Point(MousePosition.X - mousePosition.X, MousePosition.Y - mousePosition.Y);
      }
    }

    private void LBL_ObjectInfo_MouseUp(object sender, MouseEventArgs e)
    {
      moveWindow = false;
    }

    /// <summary>
    /// The close picture in the title bar acts as Cancel.
    /// </summary>
    private void pictureBox1_Click(object sender, EventArgs e)
    {
      BUT_Cancel_Click(sender, EventArgs.Empty);
    }

    private void LBL_Z_Click(object sender, EventArgs e)
    {

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout that also wires every event handler; all controls are created before any
    /// property is set.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FRM_ObjectInfo));
      LBL_ObjectInfo = new Label();
      pictureBox1 = new PictureBox();
      BUT_Ok = new CustomButton();
      BUT_Cancel = new CustomButton();
      imageList1 = new ImageList(components);
      label3 = new Label();
      LBL_Typ = new Label();
      LBL_PointNo = new Label();
      LBL_Coordinates = new Label();
      LBL_Anhang = new Label();
      LBL_Layer = new Label();
      LBL_Code = new Label();
      LBL_Descr = new Label();
      LBL_X = new Label();
      LBL_Y = new Label();
      LBL_Z = new Label();
      LBL_TypValue = new Label();
      LBL_PointNoValue = new Label();
      LBL_CodeVal = new Label();
      LBL_LayerVal = new Label();
      LBL_AttachmentVal = new Label();
      textBox1 = new TextBox();
      BUT_Minus = new CustomButton();
      BUT_Plus = new CustomButton();
      ((ISupportInitialize)pictureBox1).BeginInit();
      SuspendLayout();
      // 
      // LBL_ObjectInfo
      // 
      LBL_ObjectInfo.BackColor = Color.Black;
      LBL_ObjectInfo.Dock = DockStyle.Top;
      LBL_ObjectInfo.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_ObjectInfo.ForeColor = Color.White;
      LBL_ObjectInfo.Location = new Point(0, 0);
      LBL_ObjectInfo.Name = "LBL_ObjectInfo";
      LBL_ObjectInfo.Size = new Size(524, 50);
      LBL_ObjectInfo.TabIndex = 0;
      LBL_ObjectInfo.Text = "Objekt Information";
      LBL_ObjectInfo.TextAlign = ContentAlignment.MiddleLeft;
      LBL_ObjectInfo.MouseDown += new MouseEventHandler(LBL_ObjectInfo_MouseDown);
      LBL_ObjectInfo.MouseMove += new MouseEventHandler(LBL_ObjectInfo_MouseMove);
      LBL_ObjectInfo.MouseUp += new MouseEventHandler(LBL_ObjectInfo_MouseUp);
      // 
      // pictureBox1
      // 
      pictureBox1.BackColor = Color.Black;
      pictureBox1.BackgroundImage = garviLor.Properties.Resources.Close_Box_Red;
      pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
      pictureBox1.Location = new Point(475, 0);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new Size(48, 48);
      pictureBox1.TabIndex = 1;
      pictureBox1.TabStop = false;
      pictureBox1.Click += new EventHandler(pictureBox1_Click);
      // 
      // BUT_Ok
      // 
      BUT_Ok.BorderColor = Color.Black;
      BUT_Ok.CornerRadius = 32;
      BUT_Ok.FlatStyle = FlatStyle.Flat;
      BUT_Ok.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      BUT_Ok.Location = new Point(401, 525);
      BUT_Ok.Name = "BUT_Ok";
      BUT_Ok.RoundCorners = Corners.All;
      BUT_Ok.Size = new Size(91, 49);
      BUT_Ok.TabIndex = 2;
      BUT_Ok.Text = "Ok";
      BUT_Ok.Click += new EventHandler(BUT_Ok_Click);
      // 
      // BUT_Cancel
      // 
      BUT_Cancel.BorderColor = Color.Black;
      BUT_Cancel.CornerRadius = 32;
      BUT_Cancel.FlatStyle = FlatStyle.Flat;
      BUT_Cancel.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      BUT_Cancel.ImageIndex = 0;
      BUT_Cancel.ImageList = imageList1;
      BUT_Cancel.Location = new Point(31, 525);
      BUT_Cancel.Name = "BUT_Cancel";
      BUT_Cancel.RoundCorners = Corners.All;
      BUT_Cancel.Size = new Size(91, 49);
      BUT_Cancel.TabIndex = 3;
      BUT_Cancel.Click += new EventHandler(BUT_Cancel_Click);
      // 
      // imageList1
      // 
      imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
      imageList1.TransparentColor = Color.Transparent;
      imageList1.Images.SetKeyName(0, "rückpfeil.png");
      imageList1.Images.SetKeyName(1, "rückgängigpfeil.png");
      // 
      // label3
      // 
      label3.BackColor = Color.Gray;
      label3.ForeColor = Color.Red;
      label3.Location = new Point(1, 495);
      label3.Margin = new Padding(4, 0, 4, 0);
      label3.Name = "label3";
      label3.Size = new Size(522, 4);
      label3.TabIndex = 8;
      label3.Text = " ";
      // 
      // LBL_Typ
      // 
      LBL_Typ.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Typ.Location = new Point(27, 57);
      LBL_Typ.Name = "LBL_Typ";
      LBL_Typ.Size = new Size(141, 23);
      LBL_Typ.TabIndex = 9;
      LBL_Typ.Text = "Typ";
      // 
      // LBL_PointNo
      // 
      LBL_PointNo.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_PointNo.Location = new Point(27, 104);
      LBL_PointNo.Name = "LBL_PointNo";
      LBL_PointNo.Size = new Size(141, 23);
      LBL_PointNo.TabIndex = 10;
      LBL_PointNo.Text = "Punktnummer";
      // 
      // LBL_Coordinates
      // 
      LBL_Coordinates.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Coordinates.Location = new Point(27, 370);
      LBL_Coordinates.Name = "LBL_Coordinates";
      LBL_Coordinates.Size = new Size(141, 23);
      LBL_Coordinates.TabIndex = 11;
      LBL_Coordinates.Text = "Koordinaten";
      // 
      // LBL_Anhang
      // 
      LBL_Anhang.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Anhang.Location = new Point(27, 316);
      LBL_Anhang.Name = "LBL_Anhang";
      LBL_Anhang.Size = new Size(141, 23);
      LBL_Anhang.TabIndex = 12;
      LBL_Anhang.Text = "Anhang";
      // 
      // LBL_Layer
      // 
      LBL_Layer.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Layer.Location = new Point(27, 269);
      LBL_Layer.Name = "LBL_Layer";
      LBL_Layer.Size = new Size(141, 23);
      LBL_Layer.TabIndex = 13;
      LBL_Layer.Text = "Layer";
      // 
      // LBL_Code
      // 
      LBL_Code.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Code.Location = new Point(27, 222);
      LBL_Code.Name = "LBL_Code";
      LBL_Code.Size = new Size(141, 23);
      LBL_Code.TabIndex = 14;
      LBL_Code.Text = "Code";
      // 
      // LBL_Descr
      // 
      LBL_Descr.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Descr.Location = new Point(27, 151);
      LBL_Descr.Name = "LBL_Descr";
      LBL_Descr.Size = new Size(141, 23);
      LBL_Descr.TabIndex = 15;
      LBL_Descr.Text = "Beschreibung";
      // 
      // LBL_X
      // 
      LBL_X.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_X.Location = new Point(202, 370);
      LBL_X.Name = "LBL_X";
      LBL_X.Size = new Size(221, 23);
      LBL_X.TabIndex = 16;
      LBL_X.Text = "X: ";
      // 
      // LBL_Y
      // 
      LBL_Y.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Y.Location = new Point(202, 404);
      LBL_Y.Name = "LBL_Y";
      LBL_Y.Size = new Size(221, 23);
      LBL_Y.TabIndex = 17;
      LBL_Y.Text = "Y: ";
      // 
      // LBL_Z
      // 
      LBL_Z.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_Z.Location = new Point(202, 439);
      LBL_Z.Name = "LBL_Z";
      LBL_Z.Size = new Size(221, 23);
      LBL_Z.TabIndex = 18;
      LBL_Z.Text = "Z: ";
      LBL_Z.Click += new EventHandler(LBL_Z_Click);
      // 
      // LBL_TypValue
      // 
      LBL_TypValue.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_TypValue.Location = new Point(202, 57);
      LBL_TypValue.Name = "LBL_TypValue";
      LBL_TypValue.Size = new Size(221, 23);
      LBL_TypValue.TabIndex = 19;
      LBL_TypValue.Text = "-";
      // 
      // LBL_PointNoValue
      // 
      LBL_PointNoValue.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_PointNoValue.Location = new Point(202, 104);
      LBL_PointNoValue.Name = "LBL_PointNoValue";
      LBL_PointNoValue.Size = new Size(271, 23);
      LBL_PointNoValue.TabIndex = 20;
      LBL_PointNoValue.Text = "-";
      // 
      // LBL_CodeVal
      // 
      LBL_CodeVal.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_CodeVal.Location = new Point(202, 222);
      LBL_CodeVal.Name = "LBL_CodeVal";
      LBL_CodeVal.Size = new Size(251, 23);
      LBL_CodeVal.TabIndex = 21;
      LBL_CodeVal.Text = "-";
      // 
      // LBL_LayerVal
      // 
      LBL_LayerVal.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_LayerVal.Location = new Point(202, 269);
      LBL_LayerVal.Name = "LBL_LayerVal";
      LBL_LayerVal.Size = new Size(310, 23);
      LBL_LayerVal.TabIndex = 22;
      LBL_LayerVal.Text = "-";
      // 
      // LBL_AttachmentVal
      // 
      LBL_AttachmentVal.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      LBL_AttachmentVal.Location = new Point(202, 316);
      LBL_AttachmentVal.Name = "LBL_AttachmentVal";
      LBL_AttachmentVal.Size = new Size(310, 23);
      LBL_AttachmentVal.TabIndex = 23;
      LBL_AttachmentVal.Text = "-";
      // 
      // textBox1
      // 
      textBox1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
      textBox1.Location = new Point(206, 151);
      textBox1.Multiline = true;
      textBox1.Name = "textBox1";
      textBox1.Size = new Size(267, 55);
      textBox1.TabIndex = 24;
      textBox1.Click += new EventHandler(textBox1_Clicked);
      // 
      // BUT_Minus
      // 
      BUT_Minus.BorderColor = Color.Black;
      BUT_Minus.CornerRadius = 24;
      BUT_Minus.FlatStyle = FlatStyle.Flat;
      BUT_Minus.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      BUT_Minus.Location = new Point(31, 404);
      BUT_Minus.Name = "BUT_Minus";
      BUT_Minus.RoundCorners = Corners.All;
      BUT_Minus.Size = new Size(48, 48);
      BUT_Minus.TabIndex = 25;
      BUT_Minus.Text = "-";
      BUT_Minus.Click += new EventHandler(BUT_Minus_Click);
      // 
      // BUT_Plus
      // 
      BUT_Plus.BorderColor = Color.Black;
      BUT_Plus.CornerRadius = 24;
      BUT_Plus.FlatStyle = FlatStyle.Flat;
      BUT_Plus.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      BUT_Plus.Location = new Point(100, 404);
      BUT_Plus.Name = "BUT_Plus";
      BUT_Plus.RoundCorners = Corners.All;
      BUT_Plus.Size = new Size(48, 48);
      BUT_Plus.TabIndex = 26;
      BUT_Plus.Text = "+";
      BUT_Plus.Click += new EventHandler(BUT_Plus_Click);
      // 
      // FRM_ObjectInfo
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(524, 600);
      ControlBox = false;
      Controls.Add(BUT_Plus);
      Controls.Add(BUT_Minus);
      Controls.Add(textBox1);
      Controls.Add(LBL_AttachmentVal);
      Controls.Add(LBL_LayerVal);
      Controls.Add(LBL_CodeVal);
      Controls.Add(LBL_PointNoValue);
      Controls.Add(LBL_TypValue);
      Controls.Add(LBL_Z);
      Controls.Add(LBL_Y);
      Controls.Add(LBL_X);
      Controls.Add(LBL_Descr);
      Controls.Add(LBL_Code);
      Controls.Add(LBL_Layer);
      Controls.Add(LBL_Anhang);
      Controls.Add(LBL_Coordinates);
      Controls.Add(LBL_PointNo);
      Controls.Add(LBL_Typ);
      Controls.Add(label3);
      Controls.Add(BUT_Cancel);
      Controls.Add(BUT_Ok);
      Controls.Add(pictureBox1);
      Controls.Add(LBL_ObjectInfo);
      Cursor = Cursors.Default;
      FormBorderStyle = FormBorderStyle.Fixed3D;
      Name = "FRM_ObjectInfo";
      ((ISupportInitialize)pictureBox1).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
