using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Xducer_Cal_Sled
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Numbers to and from the transducer use a '.'; cLanguage converts the radix character for the user
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
