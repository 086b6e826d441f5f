/*
 * Runs actions on a control's owning thread, and marshals through it only when called from another
 * thread.
 */
using System;
using System.Windows.Forms;

namespace Util
{
  public static class ControlExtensions
  {
    public static void UIThread(this Control control, Action code)
    {
      if (control.InvokeRequired)
      {
        // Queues the action and returns without waiting for it.
        control.BeginInvoke(code);
      }
      else
        code.Invoke();
    }

    public static void UIThreadInvoke(this Control control, Action code)
    {
      if (control.InvokeRequired)
      {
        // Blocks until the action has finished on the control's thread.
        control.Invoke(code);
      }
      else
        code.Invoke();
    }
  }
}
