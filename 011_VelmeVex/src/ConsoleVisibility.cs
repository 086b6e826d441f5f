/*
 * Exposes Win32 calls for finding this process's console window and showing or hiding it; SW_HIDE
 * and SW_SHOW are the nCmdShow values ShowWindow takes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Security.Policy;

namespace VelmeVex
{
    public static class ConsoleVisibility
    {
        public const int SW_HIDE = 0;
        public const int SW_SHOW = 5;
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetConsoleWindow();
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
