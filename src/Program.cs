using System;
using System.Runtime.InteropServices;

namespace usbtester_console
{
    class Program
    {
        [DllImport("Kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();
        [DllImport("User32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

        /// <summary>
        /// While false, Main hides the console window at startup.
        /// </summary>
        static bool DEV = false;
        static int DELAY = 300; // milliseconds
        static APGCashDrawer.USBQFDNETSUSN mCashDrawer = new APGCashDrawer.USBQFDNETSUSN();

        static void Main(string[] args)
        {
            if (!DEV)
            {
                var handle = GetConsoleWindow();
                // Hide
                if (handle != IntPtr.Zero)
                {
                    // The console is only hidden, so all later Console output still goes to a
                    // window nobody sees.
                    ShowWindow(handle, 0); //SW_Hide
                }
            }

            // connect to cash drawer
            try
            {
                // status results
                // -1 : no drawer found
                //  0 : drawer is closed
                //  1 : drawer is open
                int status = mCashDrawer.DrawerStatus();
                
                DisplayDrawerStatus(status);

                switch (status)
                {
                    case -1:
                        //no cash drawer found. do nothing
                        break;
                    case 0:
                        //drawer is closed. open drawer
                        mCashDrawer.OpenDrawer();
                        Console.WriteLine("Open Command Sent!");
                        // give the drawer time to open:
                        System.Threading.Thread.Sleep(DELAY);
                        WaitForDrawerClose();
                        break;
                    case 1:
                        // drawer is already open: no open command is sent
                        Console.WriteLine("no drawer open command sent");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from the drawer library end the run here; outside DEV the message is not
                // visible.
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                mCashDrawer.Dispose();
            }
        }

        private static void WaitForDrawerClose()
        {
            int status;
            // A closed reading (0) or a lost drawer (-1) ends this loop; it polls every DELAY ms.
            do
            {
                status = mCashDrawer.DrawerStatus();
                if (status == 1)
                {
                    DisplayDrawerStatus(status);
                    Console.WriteLine("\twaiting for user to close the drawer . . .");
                }
                System.Threading.Thread.Sleep(DELAY);
            } while (status == 1);
            //tell driver to release USB cable
            mCashDrawer.Dispose();

            // status is 0 (closed) or -1 (drawer lost) here; this prints which.
            DisplayDrawerStatus(status);
            if (status == 0)
                Console.WriteLine("The user has closed the drawer");
            // In DEV the window stays visible, so this pause keeps the final messages on screen
            // for DELAY * 6 = 1800 ms.
            if (DEV)
                System.Threading.Thread.Sleep(DELAY * 6);
        }


        private static void DisplayDrawerStatus(int status)
        {
            switch (status)
            {
                case -1:
                    Console.WriteLine("no cash drawer found!");
                    break;
                case 0:
                    Console.WriteLine("drawer is closed!");
                    break;
                case 1:
                    Console.WriteLine("drawer is open!");
                    break;
            }
        }
    }
}
