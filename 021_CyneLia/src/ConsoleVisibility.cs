/*
 * Gets the handle of this process's console window and shows or hides it by passing SW_SHOW or
 * SW_HIDE to the Win32 ShowWindow call.
 */
using System;
using System.Runtime.InteropServices;

namespace CyneLia
{
    public static class ConsoleVisibility
    {
        public const int SW_HIDE = 0;
        public const int SW_SHOW = 5;

        [DllImport("kernel32.dll", EntryPoint = "GetConsoleWindow")]
        public static extern IntPtr GetConsoleWindow();
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
