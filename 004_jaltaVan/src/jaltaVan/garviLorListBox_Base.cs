/*
 * A selection box that shows a list of strings in an owner-drawn ListView, lets the user pick one
 * row, and reports the choice through AfterSelect along with SelectedString and SelectedIndex.
 * SetItems fills the list and makes the control visible. OK and Cancel arrive through the
 * IHandles_Buttons chain: Wire_Next links controls in both directions, and PerformOk or
 * PerformCancel is passed forward to the last control in the chain. That last control runs its
 * delegate, unwires its predecessor and records the result. The paint handlers draw button icons
 * as polygons scaled to each button's size.
 */
using System;
using zendeNia;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace jaltaVan
{
  public class garviLorListBox_Base : UserControl, jaltaVan.IHandles_Buttons
  {
    /// <summary>
    /// Has two columns: column 0 is kept at zero width and empty, and each row's text is in subitem
    /// 1.
    /// </summary>
    protected System.Windows.Forms.ListView m_ListView;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    protected System.Windows.Forms.Panel panel1;
    protected System.Windows.Forms.Panel panel2;
    private System.ComponentModel.IContainer components = null;

    [Browsable(true), Description("...")] // For C2D (operator interface editor)
    public event System.EventHandler AfterSelect;

    [Browsable(true), Description("...")] // For C2D (operator interface editor)
    public event System.EventHandler AfterLoad;

    [Browsable(true), Description("...")] // For C2D (operator interface editor)
    public System.Drawing.Font _ListFont 
    { get {return m_ListView.Font;} set  { m_ListView.Font = value; }}

    /// <summary>
    /// Links in the button chain; a non-null next control means OK and Cancel are handled further
    /// along the chain, not here.
    /// </summary>
    protected IHandles_Buttons m_INextControl = null;
    protected IHandles_Buttons m_IPrevControl = null;
    /// <summary>
    /// Run only when this control is the last in the chain, just before it records the OK or Cancel
    /// result.
    /// </summary>
    protected DelegatePerformNext m_PerformNextDelegate = null;
    protected DelegatePerformNext m_PerformNextDelegateCancel = null;

    private void garviLorListBox_Base_Load(object sender, EventArgs e)
    {      // For C2D (operator interface editor)
      On_AfterLoad();
    }
    #region constructors

    /// <summary>
    /// For C2D (operator interface editor)
    /// </summary>
    public garviLorListBox_Base()
    {
      InitializeComponent();
      // Hides the empty first column so only the text column shows.
      m_ListView.Columns[0].Width = 0;
      m_ListView.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      panel1.ResumeLayout(false);
      panel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    public garviLorListBox_Base( List<string> items) : this()
    {
      // Fills the list as soon as the control is built, which also makes it visible.
      SetItems(items);
    }
    #endregion

    protected void On_AfterLoad()
    {
      if (AfterLoad != null)
        AfterLoad(this, System.EventArgs.Empty);
    }


    protected void On_AfterSelect()
    {
      if (AfterSelect != null)
        AfterSelect(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// The row last tinted by the selection handler, kept so its colour can be reset when the
    /// selection clears.
    /// </summary>
    protected System.Windows.Forms.ListViewItem m_LVItem = null;

    protected List<Cl_Object_Base> m_objects = null;

    /// <summary>
    /// Holds the same strings in the same order as the rows, so SelectedIndex also indexes this
    /// list.
    /// </summary>
    public List<string> Items { get { return m_Items; } set { m_Items = value; } }

    public string SelectedString { get { return m_SelectedString; } set { m_SelectedString = value; } }
    protected string m_SelectedString = string.Empty;

    public int SelectedIndex { get { return m_SelectedIndex; } set { m_SelectedIndex = value; }}
    protected int m_SelectedIndex = -1;

    protected List<string> m_Items = null;

    protected void OnButtonOk()
    {
      // With no rows or no selection, the result is reset to empty and -1 and the control hides.
      // With a selection it stays visible, so with rows "A","B" and "B" picked it reports "B" and
      // index 1.
      if (m_ListView.Items.Count == 0 || m_ListView.SelectedItems.Count == 0)
      {
        m_SelectedString = string.Empty;
        m_SelectedIndex = -1;
        On_AfterSelect();
        this.Visible = false;
      }
      else
      {
        // Reads subitem 1 because column 0 always holds an empty string.
        m_SelectedString = m_ListView.SelectedItems[0].SubItems[1].Text;
        m_SelectedIndex = m_ListView.SelectedIndices[0];
        On_AfterSelect();
      }
    }

    protected void OnButtonCancel()
    {
      // Cancel always clears the result and hides the control, whatever is selected.
      m_SelectedString = string.Empty;
      m_SelectedIndex = -1;
      On_AfterSelect();
      this.Visible = false;
    }

    /// <summary>
    ///  entrypoint for users of this component
    /// </summary>
    /// <param name="items"></param> 
    public virtual void SetItems(List<string> items)
    {
      // Rebuilds both the string list and the rows from scratch. If items is null, the foreach
      // throws and the catch swallows it, so the control ends up visible with an empty list.
      try
      {
        m_Items = new List<string>();
        m_ListView.Items.Clear();
        this.Visible = true;
        foreach (string item in items)
        {
          m_Items.Add(item);
          m_ListView.Items.Add(new ListViewItem(new string[] { string.Empty, item}));
        }
      }
      catch
      { }
    }

    /// <summary>
    /// Marks the first row whose text equals selected; if nothing matches, no row is selected.
    /// </summary>
    public virtual void SetItems(List<string> items, string selected)
    {
      SetItems(items);
      foreach (ListViewItem item in m_ListView.Items)
      {
        if (item.SubItems[1].Text == selected)
        {
          item.Selected = true;
          break;
        }
      }
    }

    public virtual void SetItems(List<Cl_Object_Base> objects)
    {
      // Unlike the string overload, this has no try, so a null list or a null element throws to
      // the caller.
      m_Items = new List<string>();
      m_ListView.Items.Clear();
      this.Visible = true;
      foreach (Cl_Object_Base obj in objects)
      {
        string szObjName = obj.Name;
        m_Items.Add(szObjName);
        m_ListView.Items.Add(new ListViewItem(new string[] { string.Empty, szObjName }));
      }
    }

    #region event handling

    private void m_ListView_Resize(object sender, EventArgs e)
    {
      // Keeps the hidden column at zero width and stretches the text column to the full control
      // width.
      m_ListView.Columns[0].Width = 0;
      m_ListView.Columns[1].Width = m_ListView.Width;
    }

    private void m_ListView_SelectedIndexChanged(object sender, EventArgs e)
    {
      // When the selection clears, the previously tinted row goes back to the list's background
      // colour.
      if (m_ListView.SelectedIndices.Count == 0)
      {
        if (m_LVItem != null) m_LVItem.BackColor = m_ListView.BackColor;
      }
      else
      {
        // Scrolls the chosen row into view and tints it with the same colour the draw handler
        // uses.
        m_ListView.EnsureVisible(m_ListView.SelectedIndices[0]);
        
        m_LVItem = m_ListView.SelectedItems[0];
        m_LVItem.BackColor = Color.FromArgb(255, 204, 0);
      }
    }

    /// <summary>
    /// Called for every row because OwnerDraw is on. Selected rows get a filled background, then
    /// the text is centred in the row bounds.
    /// </summary>
    private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
    {
      int ndx = e.ItemIndex;
      Graphics gfx = e.Graphics;

      // MultiSelect is off, so at most one index matches.
      foreach (int selectedIndex in m_ListView.SelectedIndices)
      { 
        if (ndx == selectedIndex) // hilite:
        {
          e.DrawBackground();
          gfx.FillRectangle(new SolidBrush(Color.FromArgb(255, 204, 0)), e.Bounds);  // ColorYellow
        } 
      }

      // print subitem @index=1:
      Font fnt = m_ListView.Font;
      Color clr = m_ListView.ForeColor;
      string txt = m_ListView.Items[ndx].SubItems[1].Text;
      SizeF mSize = e.Graphics.MeasureString(txt, fnt);
      // Centring example: bounds left 0 and width 600 with text 100 wide gives x = 0 + (300 - 50)
      // = 250; the text is drawn in black.
      gfx.DrawString(txt, fnt, new SolidBrush(Color.Black), 
        e.Bounds.Left + (e.Bounds.Width / 2 - mSize.Width / 2), e.Bounds.Top + (e.Bounds.Height / 2 - mSize.Height / 2));

    }

    #endregion

    #region IHandlesButtons implementation

    /// <summary>
    /// Called by the previous control's Wire_Next to set the backward link.
    /// </summary>
    public virtual void Wire(IHandles_Buttons prev)
    {
      m_IPrevControl = prev;
    }

    /// <summary>
    /// Links both ways: after A.Wire_Next(B), B points back to A and A forwards OK and Cancel to B.
    /// </summary>
    public virtual void Wire_Next(IHandles_Buttons next)
    {
      next.Wire(this);
      m_INextControl = next; 
    }

    public virtual void Unwire()
    {
      // Clears only the forward link, so this control handles the next OK or Cancel itself.
      m_INextControl = null;
    }

    /// <summary>
    /// Example with chain A to B: A.PerformOk passes to B. B has no next control, so it runs its
    /// delegate, calls A.Unwire and records its own selection. A later A.PerformOk is then handled
    /// by A.
    /// </summary>
    public virtual void PerformOk()
    {
      if (m_INextControl != null)
      {
        m_INextControl.PerformOk();
      }
      else
      {
        if (m_PerformNextDelegate != null)
        {
          m_PerformNextDelegate();
        }
        if (m_IPrevControl != null)
        {
          m_IPrevControl.Unwire();
        }
        OnButtonOk();
      }
    }

    public virtual void PerformCancel()
    {
      // Follows the same path as PerformOk, but uses the cancel delegate and then clears the
      // result.
      if (m_INextControl != null)
      {
        m_INextControl.PerformCancel();
      }
      else
      {
        if (m_PerformNextDelegateCancel != null)
        {
          m_PerformNextDelegateCancel();
        }
        if (m_IPrevControl != null) m_IPrevControl.Unwire();
        OnButtonCancel();
      }
    }

    public DelegatePerformNext PerformNextDelegate
    {
      get { return m_PerformNextDelegate; }
      set { m_PerformNextDelegate = value; }
    }

    public DelegatePerformNext PerformNextDelegateCancel
    {
      get { return m_PerformNextDelegateCancel; }
      set { m_PerformNextDelegateCancel = value; }
    }
    #endregion

    #region window button paint event handlers

    private void m_Button_OK_Paint(object sender, PaintEventArgs args)
    {
      // Every vertex is a fraction of the button size computed with integer division. For example,
      // w=80 and h=64 give points[0] = (70, 20).
      int w = (sender as Button).Width;
      int h = (sender as Button).Height;

      Point[] points = new Point[10];
      points[0] = new Point(w * 7 / 8, h * 5 / 16);
      points[1] = new Point(w * 3 / 8, h * 13 / 16);
      points[2] = new Point(w * 3 / 16, h * 5 / 8);
      points[3] = new Point(w * 3 / 16, h * 9 / 16);
      points[4] = new Point(w / 4, h / 2);
      points[5] = new Point(w * 5 / 16, h / 2);
      points[6] = new Point(w * 3 / 8, h * 9 / 16);
      points[7] = new Point(w * 3 / 4, h * 3 / 16);
      points[8] = new Point(w * 13 / 16, h * 3 / 16);
      points[9] = new Point(7 * w / 8, h / 4);


      args.Graphics.FillPolygon(Brushes.YellowGreen, points);
    }

    /// <summary>
    /// Draws an upward arrow, with the tip at the top quarter and the shaft down to three quarters
    /// of the height.
    /// </summary>
    private void m_Button_Up_Paint(object sender, PaintEventArgs args)
    {
      int w = (sender as Button).Width;
      int h = (sender as Button).Height;
      Point[] points = new Point[7];

      points[0] = new Point(w / 2, h / 4);
      points[1] = new Point(w * 3 / 4, h / 2);
      points[2] = new Point(w * 5 / 8, h / 2);
      points[3] = new Point(w * 5 / 8, h * 3 / 4);
      points[4] = new Point(w * 3 / 8, h * 3 / 4);
      points[5] = new Point(w * 3 / 8, h / 2);
      points[6] = new Point(w / 4, h / 2);

      args.Graphics.FillPolygon(Brushes.SlateGray, points);
    }

    /// <summary>
    /// Mirrors the up arrow, with the tip at three quarters of the height.
    /// </summary>
    private void m_Button_Down_Paint(object sender, PaintEventArgs args)
    {
      int w = (sender as Button).Width;
      int h = (sender as Button).Height;
      Point[] points = new Point[7];


      points[0] = new Point(w * 5 / 8, h / 4);
      points[1] = new Point(w * 5 / 8, h / 2);
      points[2] = new Point(w * 3 / 4, h / 2);
      points[3] = new Point(w / 2, h * 3 / 4);
      points[4] = new Point(w / 4, h / 2);
      points[5] = new Point(w * 3 / 8, h / 2);
      points[6] = new Point(w * 3 / 8, h / 4);

      args.Graphics.FillPolygon(Brushes.SlateGray, points);
    }

    /// <summary>
    /// Fills an octagon in red, then draws two crossing lines over its centre to form an X.
    /// </summary>
    private void m_Button_Cancel_Paint(object sender, PaintEventArgs args)
    {
      int w = (sender as Button).Width;
      int h = (sender as Button).Height;
      Point[] points = new Point[8];

      points[0] = new Point(w * 4 / 5, h * 3 / 5);
      points[1] = new Point(w * 3 / 5, h * 4 / 5);
      points[2] = new Point(w * 2 / 5, h * 4 / 5);
      points[3] = new Point(w / 5, h * 3 / 5);
      points[4] = new Point(w / 5, h * 2 / 5);
      points[5] = new Point(w * 2 / 5, h / 5);
      points[6] = new Point(w * 3 / 5, h / 5);
      points[7] = new Point(w * 4 / 5, h * 2 / 5);

      args.Graphics.FillPolygon(Brushes.Red, points);

      Pen pen = new Pen(Color.AntiqueWhite, 3.0f);

      args.Graphics.DrawLine(pen, new Point(w * 2 / 5, h * 2 / 5), new Point(w * 3 / 5, h * 3 / 5));
      args.Graphics.DrawLine(pen, new Point(w * 2 / 5, h * 3 / 5), new Point(w * 3 / 5, h * 2 / 5));
    }

    /// <summary>
    /// Draws a left-pointing arrow, with the head at three sixteenths of the width and the shaft
    /// reaching thirteen sixteenths.
    /// </summary>
    private void m_Button_Back_Paint(object sender, PaintEventArgs args)
    {
      int w = (sender as Button).Width;
      int h = (sender as Button).Height;
      Point[] points = new Point[9];

      points[0] = new Point(w * 3 / 16, h / 2);
      points[1] = new Point(w * 3 / 8, h * 5 / 16);
      points[2] = new Point(w / 2, h * 5 / 16);
      points[3] = new Point(w * 6 / 16, h * 7 / 16);
      points[4] = new Point(w * 13 / 16, h * 7 / 16);
      points[5] = new Point(w * 13 / 16, h * 9 / 16);
      points[6] = new Point(w * 6 / 16, h * 9 / 16);
      points[7] = new Point(w / 2, h * 11 / 16);
      points[8] = new Point(w * 3 / 8, h * 11 / 16);
      args.Graphics.FillPolygon(Brushes.SlateGray, points);
    }
 #endregion

    protected override void Dispose(bool disposing)
    {
      // Disposes the components container only when it was created; child controls are released by
      // base.Dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Places the list inside panel1, docked at the top, and a white panel2 docked at the bottom.
    /// OwnerDraw with the DrawItem hookup means listView_DrawItem paints every row.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel1 = new System.Windows.Forms.Panel();
      this.m_ListView = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.m_ListView);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(618, 650);
      this.panel1.TabIndex = 0;
      // 
      // m_ListView
      // 
      this.m_ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
      this.m_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_ListView.FullRowSelect = true;
      this.m_ListView.GridLines = true;
      this.m_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.m_ListView.LabelWrap = false;
      this.m_ListView.Location = new System.Drawing.Point(0, 0);
      this.m_ListView.MultiSelect = false;
      this.m_ListView.Name = "m_ListView";
      this.m_ListView.Size = new System.Drawing.Size(618, 650);
      this.m_ListView.TabIndex = 0;
      this.m_ListView.UseCompatibleStateImageBehavior = false;
      this.m_ListView.View = System.Windows.Forms.View.Details;
      this.m_ListView.SelectedIndexChanged += new System.EventHandler(this.m_ListView_SelectedIndexChanged);
      this.m_ListView.Resize += new System.EventHandler(this.m_ListView_Resize);
      this.m_ListView.OwnerDraw = true;
      this.m_ListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawItem);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "";
      this.columnHeader1.Width = 0;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "";
      this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader2.Width = 532;
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.White;
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.Location = new System.Drawing.Point(0, 683);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(618, 73);
      this.panel2.TabIndex = 1;
      // 
      // garviLorListBox_Base
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Name = "garviLorListBox_Base";
      this.Size = new System.Drawing.Size(618, 756);
      this.Load += new System.EventHandler(this.garviLorListBox_Base_Load);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
