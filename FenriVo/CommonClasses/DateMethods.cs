using System;
using System.Threading;
using System.Windows.Forms;

namespace FenriVo.CommonClasses
{
    public static class DateMethods
    {
        /// <summary>
        /// Waits the given number of seconds. On a Windows Forms (STA) thread the thread's messages
        /// keep flowing meanwhile, so a BackgroundWorker that completes on this thread can finish
        /// while the caller waits; any other thread simply sleeps.
        /// </summary>
        public static void Pause(int Seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(Seconds);
            while (DateTime.Now < until)
            {
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
                {
                    Application.DoEvents();
                }
                Thread.Sleep(10);
            }
        }
    }
}
