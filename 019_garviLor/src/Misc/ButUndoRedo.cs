/*
 * Turns a CustomButton into an undo or redo icon and later restores its earlier look.
 * ChangeCustomButton saves the button's name, back color and text in a copy kept in a shared
 * static list keyed by name. UnchangeCustomButton writes that copy back and drops it, so it only
 * acts after a matching change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Util;

namespace garviLor.Misc
{
  public static class ButUndoRedo
  {
    /// <summary>
    /// Holds at most one saved copy per button name, since each change first removes any earlier
    /// copy for that name.
    /// </summary>
    private static List<CustomButton> contentButtonList = new List<CustomButton>();
    public static void ChangeCustomButton(CustomButton but, eButDescr what, ImageList il)
    {
      string name = but.Name;
      CustomButton neuerButton;
      try
      {
        neuerButton = contentButtonList.Find(delegate(CustomButton o) { return o.Name == name; });
        contentButtonList.Remove(neuerButton);
      }
      catch { }
      neuerButton = new CustomButton();
      neuerButton.Name = but.Name;
      neuerButton.BackColor = but.BackColor;
      // The saved copy has no image list and index -1, so restoring it clears the icon.
      neuerButton.ImageIndex = -1;
      neuerButton.Text = but.Text;
      neuerButton.ImageList = null;

      but.BackColor = Color.White;
      but.Text = String.Empty;
      but.ImageList = il;
      // eButDescr.undo shows image 0 of il, and any other value shows image 1.
      if (what == eButDescr.undo)
      {
        but.ImageIndex = 0;
      }
      else
      {
        but.ImageIndex = 1;
      }

      contentButtonList.Add(neuerButton);
    }

    public static void UnchangeCustomButton(CustomButton but)
    {
      string name = but.Name;
      CustomButton alterButton;
      try
      {
        alterButton = contentButtonList.Find(delegate(CustomButton o) { return o.Name == name; });
      }
      catch { return; }

      // A button that was never changed, or was already restored, has no saved copy and is left as
      // it is.
      if (alterButton == null) return;
      
      but.Name = alterButton.Name;
      but.BackColor = alterButton.BackColor;
      but.ImageList = alterButton.ImageList;
      but.ImageIndex = alterButton.ImageIndex;
      but.Text = alterButton.Text;

      contentButtonList.Remove(alterButton);
    }
  }
}
