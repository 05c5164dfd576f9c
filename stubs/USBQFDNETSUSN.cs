// Stand-in for the cash drawer and its USB driver, which are not on this machine.
// The drawer is the text file that the environment variable CASH_DRAWER names:
// no such file (or the variable unset) is no drawer found, 0 a closed drawer, 1 an open one.
using System;
using System.IO;

namespace APGCashDrawer
{
    public class USBQFDNETSUSN : IDisposable
    {
        private string mPath = Environment.GetEnvironmentVariable("CASH_DRAWER");

        public int DrawerStatus()
        {
            if (mPath == null || !File.Exists(mPath))
                return -1;
            return int.Parse(File.ReadAllText(mPath));
        }

        public int OpenDrawer()
        {
            File.WriteAllText(mPath, "1");
            return 0;
        }

        public void Dispose()
        {
            // no USB cable to release here
        }
    }
}
