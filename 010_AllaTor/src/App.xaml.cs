using System.Windows;

namespace AllaTor
{
    public partial class App : Application
    {
    }
}
