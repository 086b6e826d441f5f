// Stand-in for SplashScreenServer.exe, the maker's separate busy-animation program, which is not
// in the source. It answers SplashScreenClientLib on 127.0.0.1 and shows a plain "please wait"
// window while a busy phase runs. Argument (from the pilot): "tilt", "zahn" or empty.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SplashScreenClientLib.Interfaces;

static class Program
{
    static Form window;

    [STAThread]
    static void Main(string[] args)
    {
        window = new Form
        {
            FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true,
            StartPosition = FormStartPosition.Manual, Size = new Size(260, 80), BackColor = Color.White
        };
        window.Controls.Add(new Label { Text = "Bitte warten ...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 14f) });
        var listener = new TcpListener(IPAddress.Loopback, SplashScreenProtocol.Port);
        listener.Start();
        IntPtr handle = window.Handle; // hidden until START; the handle lets the listener thread Invoke
        new Thread(() => Serve(listener)) { IsBackground = true }.Start();
        Application.Run(new ApplicationContext());
        listener.Stop();
    }

    static void Serve(TcpListener listener)
    {
        while (true)
        {
            using (var client = listener.AcceptTcpClient())
            {
                var stream = client.GetStream();
                string[] cmd = (new StreamReader(stream).ReadLine() ?? string.Empty).Split(' ');
                string answer = (string)window.Invoke(new Func<string>(() => Handle(cmd)));
                new StreamWriter(stream) { AutoFlush = true }.WriteLine(answer);
                if (cmd[0] == SplashScreenProtocol.Close) { window.BeginInvoke(new Action(Application.Exit)); return; }
            }
        }
    }

    static string Handle(string[] cmd)
    {
        switch (cmd[0])
        {
            case SplashScreenProtocol.Start:
                window.Location = new Point(int.Parse(cmd[1]) - window.Width / 2, int.Parse(cmd[2]) - window.Height / 2);
                window.Show();
                return SplashScreenProtocol.Ok;
            case SplashScreenProtocol.Stop: window.Hide(); return SplashScreenProtocol.Ok;
            case SplashScreenProtocol.ShowingUp: return window.Visible ? SplashScreenProtocol.Yes : SplashScreenProtocol.No;
            case SplashScreenProtocol.Close: window.Hide(); return SplashScreenProtocol.Ok;
            default: return "ERR";
        }
    }
}
