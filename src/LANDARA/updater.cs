/*
 * A lazily created singleton runs the application's periodic background work: creating it starts a
 * loop that about once a second polls TestScheduler, refreshes sensors and pushes results to
 * MainformInstance. A second thread, started by FastBlink, toggles the main form's blink state
 * every 200 ms until StopFastBlinking is set. The public flags are plain fields that these threads
 * read without locks.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANDARA.Properties;
using LANDARA.Test;
using LANDARA.CPUZ;
using LANDARA.Monito;
using LANDARA.Debug;


namespace LANDARA
{
    /*
    // Singleton class handling GUI and datas updates
    */
    class Updater
    {

        private static volatile Updater instance;
        private static object syncRoot = new object();
        public Boolean UpdateSysInfo = false;

        Thread _dataUpdateThread;
        Thread _fastBlinkerThread;

        public MainForm MainformInstance;

        public Boolean UpdateMonitoring = true;
        public Boolean StopFastBlinking = true;

        delegate void UpdateGuiCallback(bool updateSysInfo);

        private Updater()
        {

            // threads

            _dataUpdateThread = new Thread(_DataUpdate);
            // Only created here; FastBlink starts it, or a fresh thread once it has ended, because
            // a finished Thread cannot be restarted.
            _fastBlinkerThread = new Thread(this._FastBlink);

            // Threads are foreground by default, so this endless loop keeps the process alive
            // until Stop aborts it.
            _dataUpdateThread.Start();
        }

       public static Updater Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new Updater();
                        }
                    }
                }

                return instance;
            }
        }

        public void FastBlink()
        {
            if (_fastBlinkerThread.IsAlive == false)
            {
                _fastBlinkerThread = new Thread(this._FastBlink);
                _fastBlinkerThread.Start();
            } 
        }

        
        #region Private methods
                

        private void _DataUpdate()
        {
            int i = 0;

            while (true)
            {
                Stopwatch totalTime = new Stopwatch();

                totalTime.Start();

                // update test status
                TestScheduler.Instance.Update();

                // monitoring stuff
                if (UpdateMonitoring)
                {
                    Monitoring.Instance.Refresh();
                    SysInfoWrapper.Instance.SysInfoSensors.Refresh();
                }



                // Update GUI ?
                if (MainformInstance != null)
                {
                    // update GUI ?
                    if (UpdateSysInfo || i % 10 == 0)
                    {
                        // A full refresh runs on the first pass, whenever UpdateSysInfo is set,
                        // and every tenth pass: i is reset here and incremented at the loop end,
                        // so the next periodic one comes 10 passes later.
                        MainformInstance.UpdateGui(true);
                        UpdateSysInfo = false;
                        i = 0;
                    }
                    else
                    {
                        MainformInstance.UpdateGui(false);
                    }
                }

                totalTime.Stop();
                DebugFile.Instance.Write ("Thread execution time : " + totalTime.ElapsedMilliseconds.ToString());

                // compute amount of time to wait
                int sleepTime = 1000 - (int)totalTime.ElapsedMilliseconds;

                if (sleepTime < 0)
                {
                    sleepTime = 0;
                }

                // 130 ms of work leaves 870 ms, which gives 4 sleeps of Global.TestThreadSleepTime
                // and then 870 % 200 = 70 ms; work over 1000 ms gives no sleep.
                int sleepTimes = sleepTime / 200;

                // Wait for a while
                for (int j = 0; j < sleepTimes; j++)
                {
                    Thread.Sleep(Global.TestThreadSleepTime);
                }

                // sleep remaining time
                Thread.Sleep(sleepTime % 200);

                i++;
            }
        }

        private void _FastBlink()
        {
            int i = 0;

            this.StopFastBlinking = false;
            while (StopFastBlinking == false)
            {
                if (MainformInstance != null)
                {
                    MainformInstance.Blink(i % 2 == 0);
                }

                Thread.Sleep(200);
                // i cycles 0, 1, 2, 1, 2, so the argument alternates true, false, true, false.
                i = (i % 2) + 1;
            }

            if (MainformInstance != null)
            {
                // Leaves the form in the Blink(true) state once stopping is requested.
                MainformInstance.Blink(true);
            }
            _fastBlinkerThread.Abort();
        }


        private Boolean _StopThread(Thread th)
        {
            int i = 0;

            if (th.IsAlive == false)
            {
                return true;
            }
                                
            // Each later pass joins for up to 200 ms and then sleeps 200 ms, at most 10 times. A
            // true result means either that the thread was never alive or that it had still not
            // ended.
            th.Abort();

            // wait 2 seconds (10 times 200ms)
            while (th.Join(200) == false && i < 10)
            {
                i++;
                Thread.Sleep(200);
            }

            // Didnt finish the thread >10seconds (2+...)
            if (i == 10)
            {
                MessageBox.Show("Could not cancel thread ! WTF ! ");
                
            }

            return i == 10;
        }


        /// <summary>
        /// Name: Stop 
        /// </summary>
        public void Stop()
        {
            _StopThread(_dataUpdateThread);
            _StopThread(_fastBlinkerThread);
        }


        public void SetPriority(ThreadPriority threadPriority)
        {
            // Only the data thread's priority changes.
            _dataUpdateThread.Priority = threadPriority;
        }    

        #endregion
    }
}
