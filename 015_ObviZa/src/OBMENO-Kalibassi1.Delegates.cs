/*
 * Declares delegate types for stop flags, click handlers with or without a use flag, and callbacks
 * that add, delete or rearrange PointItemControl items.
 */
using System;

namespace ObviZa
	{
	public delegate void StopDelegate(bool stop);
	public delegate void Click_delegate(object sender, EventArgs e);
	public delegate void Click_Use_delegate(bool use, object sender, EventArgs e);

	internal delegate void ControlAddCallback(PointItemControl pictrl);
	internal delegate void ControlDeleteCallback(PointItemControl pictrl);
	internal delegate void ControlsRearrangeCallback(int i);
	}
