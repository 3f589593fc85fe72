/*
 * Runs one stress test at a time against a schedule, turns the test's process status into a
 * TestStatus and raises StatusChanged when either changes. Start picks the test and either
 * launches it or enters a first idle period. Update, called periodically, polls the test and moves
 * a finite schedule through FirstIdle, Starting, Running, an optional SecondIdle and Finished; an
 * infinite schedule only moves from Starting to Running until the process stops. Sensor alert
 * events can end a test at any time. Status comparisons rely on the declaration order of
 * TestStatus.
 */
using System;
using System.Linq;
using LANDARA.Monito;

namespace LANDARA.Test
{
    //
    // Singleton class handling tests, and their scheduelde
    //
    class TestScheduler
    {
        private static volatile TestScheduler instance;
        private static object syncRoot = new object();
        /// <summary>
        /// Instance lock used by Start, Update and Cancel; it is separate from the static syncRoot,
        /// which only guards creation of the singleton.
        /// </summary>
        private object _syncRoot = new object();



        TestSchedule _schedule;
        TestStatus _status;
        TestProcessStatus _procStatus;
        DateTime _startTime;
        TestInterface _test;

        public event StatusChangedEventHandler StatusChanged;

        private TestScheduler()
        {
            _schedule = new TestSchedule();
            _status = TestStatus.Stopped;
            _startTime = DateTime.MinValue;

            // These are static events, so alerts from any sensor reach this scheduler; this class
            // never unsubscribes them.
            Sensor.SensorOverMaxAlertValue += new SensorOverMaxAlertValueEventHandler(this.Sensor_SensorOverMaxAlertValue);
            Sensor.SensorBelowMinAlertValue += new SensorBelowMinAlertValueEventHandler(this.Sensor_SensorBelowMinAlertValue);
        }

        public static TestScheduler Instance
        {
            get
            {
                // Double-checked locking: the volatile field lets readers skip the lock once it is
                // set, and the second null test inside the lock stops two threads from each
                // building an instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new TestScheduler();
                        }
                    }
                }

                return instance;
            }
        }

        // PROPERTIES
        public TestStatus Status
        {
            get
            {
                return _status;
            }
        }

        public String StatusStr
        {
            get
            {
                switch (_status)
                {
                    case TestStatus.CouldNotStart: return "Could not start";
                    case TestStatus.ErrorDetected: return "Error Detected";
                    case TestStatus.Finished: return "Finished - No Error";
                    case TestStatus.SensorBelowMinValue: return "Sensor under Min value";
                    case TestStatus.SensorOverMaxValue: return "Sensor over Max value";
                    case TestStatus.UserCancelled: return "User Cancelled";
                    default: return "";
                }
            }
        }

        public TestInterface Test
        {
            get
            {
                return _test;
            }
        }

        public TestProcessStatus ProcessStatus
        {
            get
            {
                return _procStatus;
            }
        }

        public TestSchedule Schedule
        {
            get
            {
                return _schedule;
            }
            set
            {
                _schedule = value;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return _startTime;
            }
        }

        public TimeSpan ElapsedTime
        {
            get
            {
                // Before any Start, _startTime is DateTime.MinValue, so the raw difference is
                // huge. For finite schedules the result is clamped, e.g. TestTime 1 h and 75 min
                // since start gives 1 h, which is what lets the >= TestTime checks in Update fire.
                TimeSpan time = DateTime.Now - _startTime;

                if (!_schedule.IsInfinite)
                {
                    if (time > _schedule.TestTime)
                    {
                        return _schedule.TestTime;
                    }
                }



                return time;
            }
        }

        public String ElapsedTimeStr
        {
            get
            {
                TimeSpan time = ElapsedTime;

                // Under one day the hours are unpadded, e.g. 1h 5m 3s; from one day on the parts
                // use two digits, e.g. 2d 03h 04m 05s.
                if (time.Days == 0)
                {
                    return String.Format("{0:#0}h {1:#0}m {2:#0}s", time.Hours, time.Minutes, time.Seconds);
                }
                else
                {
                    return String.Format("{0:###0}d {1:00}h {2:00}m {3:00}s", time.Days, time.Hours, time.Minutes, time.Seconds);
                }
            }
        }

        public TestType TestType
        {
            get
            {
                if (_test != null)
                {
                    return _test.Type;
                }
                else
                {
                    // Whatever
                    return TestType.CPUOCCT;
                }
            }
        }

        //
        // METHODS
        // 
        public void Start(TestInterface test)
        {
            lock (_syncRoot)
            {
                TestStatus oldStatus = _status;

                // Any previous test is stopped first, even when the status check below then
                // refuses the new one and _test keeps the old test.
                if (_test != null)
                {
                    _test.Stop();
                }

                if (_status < TestStatus.Finished)
                {
                    _test = test;

                    // Start
                    _startTime = DateTime.Now;

                    // With a first idle period on a finite schedule the test is not launched yet;
                    // Update starts it once ElapsedTime, counted from _startTime, reaches
                    // FirstIdlePeriod. Infinite schedules skip the idle period.
                    if (_schedule.HasFirstIdlePeriod && !_schedule.IsInfinite)
                    {
                        _status = TestStatus.FirstIdle;
                    }
                    else
                    {
                        if (_test.Start())
                        {
                            _status = TestStatus.Starting;
                        }
                        else
                        {
                            _status = TestStatus.CouldNotStart;
                        }
                    }

                    // launch event
                    if (StatusChanged != null)
                    {
                        StatusChangedEventArgs args = new StatusChangedEventArgs();
                        args.OldStatus = oldStatus;
                        args.NewStatus = _status;
                        // Old process status is always reported as Stopped here, and the new one
                        // is the test's own Status, not a fresh poll.
                        args.OldProcessStatus = TestProcessStatus.Stopped;
                        args.NewProcessStatus = _test.Status;
                        args.TimeOccured = this.ElapsedTime;

                        StatusChanged(this, args);
                    }
                }
            }
        }

        public void Update()
        {
            TestStatus oldStatus = _status;
            TestProcessStatus oldProcessStatus = _procStatus;

            // Without a test, Update returns before polling and raises nothing.
            if (_test == null)
                return;

            lock (_syncRoot)
            {
                // Polled once per call; the switches below read _test.Status after this poll.
                _procStatus = _test.UpdateStatus();

                // Infinite: simple.
                if (_schedule.IsInfinite)
                {
                    switch (_status)
                    {
                        // Process starting ? 
                        case TestStatus.Starting:
                            if (_test.Status == TestProcessStatus.Running)
                            {
                                _status = TestStatus.Running;
                            }
                            break;

                            // Process Running ? 
                        case TestStatus.Running:

                            // In infinite mode any stop ends the run: a GPU3D test counts it as a
                            // user cancel, every other test as an error.
                            if (_test.Status == TestProcessStatus.ErrorDetected || _test.Status == TestProcessStatus.Stopped)
                            {
                                if (_test.Type == TestType.GPU3D)
                                {
                                    _status = TestStatus.UserCancelled;
                                } else
                                {
                                    _status = TestStatus.ErrorDetected;
                                }
        
                                _test.Stop();
                            }
                            break;
                    }


                    // launch event
                    if (_status != oldStatus && StatusChanged != null)
                    {
                        StatusChangedEventArgs args = new StatusChangedEventArgs();
                        args.OldStatus = oldStatus;
                        args.NewStatus = _status;
                        args.OldProcessStatus = oldProcessStatus;
                        args.NewProcessStatus = _procStatus;
                        args.TimeOccured = this.ElapsedTime;

                        StatusChanged(this, args);
                        // Returning here skips the shared notification below, so one change raises
                        // one event; if only the process status changed, control falls through and
                        // the shared check raises it.
                        return;
                    }

                }
                else
                {

                    // Switches on the status from before this call, so each pass runs the case for
                    // that starting phase only.
                    switch (oldStatus)
                    {
                        // waiting for first idle term to expire ?
                        case TestStatus.FirstIdle:
                            // ElapsedTime counts from Start, so with a 5 min FirstIdlePeriod the
                            // test launches on the first pass at or after 5 min.
                            if (ElapsedTime >= _schedule.FirstIdlePeriod)
                            {
                                _status = TestStatus.Starting;
                                _test.Start();
                            }
                            else
                            {
                                _status = TestStatus.FirstIdle;
                            }
                            break;

                        // Process starting ? 
                        case TestStatus.Starting:
                            // Any process status other than Starting moves to Running, including
                            // Stopped or ErrorDetected; the Running case then handles those on the
                            // next pass.
                            if (_test.Status != TestProcessStatus.Starting)
                            {
                                _status = TestStatus.Running;
                            }

                            break;

                        // Process Running ? 
                        case TestStatus.Running:

                            // The checks in this case run in sequence, and later ones overwrite
                            // earlier ones, so reaching TestTime yields Finished even in a pass
                            // that also saw an error. Example: TestTime 60 min with a 10 min
                            // SecondIdlePeriod stops the process at 50 min, then SecondIdle waits
                            // until 60 min.
                            if (_schedule.HasSecondIdlePeriod)
                            {
                                if (ElapsedTime >= _schedule.TestTime - _schedule.SecondIdlePeriod)
                                {
                                    _test.Stop();

                                    _status = TestStatus.SecondIdle;
                                }
                            }


                            if (_test.Status == TestProcessStatus.ErrorDetected)
                            {
                                _test.Stop();

                                _status = TestStatus.ErrorDetected;
                            }

                            if (_test.Status == TestProcessStatus.Stopped)
                            {
                                _test.Stop();
                                // stopped without reason ? error detected ? 
                                if (_test.Type == TestType.GPU3D)
                                {
                                    _status = TestStatus.UserCancelled;
                                } else
                                {
                                    _status = TestStatus.ErrorDetected;
                                }
                            }

                            if (ElapsedTime >= _schedule.TestTime)
                            {
                                _test.Stop();
                                _status = TestStatus.Finished;
                            }

                            break;

                        case TestStatus.SecondIdle:
                            if (ElapsedTime >= _schedule.TestTime)
                            {
                                _test.Stop();
                                _status = TestStatus.Finished;
                            }

                            break;

                        default:
                            // Every status not listed above returns without an event, even when
                            // the process status changed.
                            return;

                    }

                }

                // Also fires when only the raw process status moved, so listeners see
                // process-level changes that leave TestStatus alone.
                if (_status != oldStatus || _procStatus != oldProcessStatus)
                {
                    // Launch event
                    if (StatusChanged != null)
                    {
                        StatusChangedEventArgs args = new StatusChangedEventArgs();
                        args.OldStatus = oldStatus;
                        args.NewStatus = _status;
                        args.OldProcessStatus = oldProcessStatus;
                        args.NewProcessStatus = _procStatus;
                        args.TimeOccured = this.ElapsedTime;

                        StatusChanged(this, args);
                    }
                }
            }

        }

        public void Clear()
        {
            // Acts only for statuses declared before Starting; any later status leaves the
            // schedule and start time as they are.
            if (_status < TestStatus.Starting)
            {
                Cancel();
                _schedule.Clear();
                _startTime = DateTime.MinValue;
            }
        }

        public void Cancel()
        {
            // Returns at once for every status declared before Finished.
            if (_status < TestStatus.Finished)
                return;

            lock (_syncRoot)
            {
                if (_status == TestStatus.Running || _status == TestStatus.Starting)
                {
                    _test.Stop();
                }

                TestStatus oldStatus = _status;
                _status = TestStatus.UserCancelled;

                if (StatusChanged != null)
                {
                    StatusChangedEventArgs args = new StatusChangedEventArgs();
                    args.OldStatus = oldStatus;
                    args.NewStatus = _status;
                    // Process-status fields stay at their defaults in this event.
                    args.TimeOccured = this.ElapsedTime;

                    StatusChanged(this, args);
                }
            }
        }

        /// <summary>
        /// EVENTHANDLER : Sensor->SensorBelowMinAlertLimit
        /// </summary>
        private void Sensor_SensorBelowMinAlertValue(object source, SensorBelowMinAlertValueEventArgs e)
        {
                        
            // test finished or stopped, or from user, no need to run
            if (_status <= TestStatus.Finished)
            {
                return;
            }

            // Stop test ! 
            TestStatus oldStatus = _status;
            // Reached only for statuses declared after Finished. This handler runs on whichever
            // thread raises the sensor event and does not take _syncRoot.
            _test.Stop();
            _status = TestStatus.SensorBelowMinValue;

            // Launch Event
            if (StatusChanged != null)
            {
                StatusChangedEventArgs args = new StatusChangedEventArgs();
                args.OldStatus = oldStatus;
                args.NewStatus = this._status;
                args.TimeOccured = this.ElapsedTime;

                // The sender is cast to Sensor, so the event must be raised with the sensor itself
                // as source.
                args.Sensor = (Sensor)source;
                args.BelowMinAlertValueInfo = e;

                StatusChanged(this, args);
            }
                    
        }

        /// <summary>
        /// EVENTHANDLER : Sensor->SensorOverMaxAlertLimit
        /// </summary>
        private void Sensor_SensorOverMaxAlertValue(object source, SensorOverMaxAlertValueEventArgs e)
        {
            if (_status <= TestStatus.Finished)
            {
                return;
            }

            // Stop test ! 
            TestStatus oldStatus = _status;
            // Mirrors the below-min handler, with the over-max status and alert details.
            _test.Stop();
            _status = TestStatus.SensorOverMaxValue;

            // Launch Event
            if (StatusChanged != null)
            {
                StatusChangedEventArgs args = new StatusChangedEventArgs();
                args.OldStatus = oldStatus;
                args.NewStatus = this._status;
                args.TimeOccured = this.ElapsedTime;

                args.Sensor = (Sensor)source;
                args.OverMaxAlertValueInfo = e;

                StatusChanged(this, args);
            }
        


    }

        /// <summary>
        /// A value the running test reports: the GPU test's FPS and error count (also within the power
        /// supply test). Other values and tests give 0.
        /// </summary>
        public double GetValue(TestValueType type)
        {
            // A PowerSupply test is unwrapped to its embedded GPU3D test; any other test, or no
            // test, leaves gpu null and gives 0.
            GPU3D gpu = _test is PowerSupply ? ((PowerSupply)_test).GPU3DTest : _test as GPU3D;
            if (gpu == null)
                return 0;
            switch (type)
            {
                case TestValueType.FPS:
                    return gpu.ShMem.FPS;
                case TestValueType.ErrorCount:
                    return gpu.ShMem.NumErrors;
                default:
                    return 0;
            }
        }

        // Forwars GetCPUUsage to current interface
        public double GetCPUUsage()
        {
            if (_test != null)
            {
                return _test.GetCPUUsage();
            } 
            else
            {
                return 0;
            }
        }




    }


    /// <summary>
    /// The Sensor and alert-info fields are filled only by the sensor handlers.
    /// </summary>
    public class StatusChangedEventArgs : EventArgs
    {
        public TestStatus OldStatus;
        public TestStatus NewStatus;
        public TestProcessStatus OldProcessStatus;
        public TestProcessStatus NewProcessStatus;
        public TimeSpan TimeOccured;
        public Sensor Sensor;
        public SensorOverMaxAlertValueEventArgs OverMaxAlertValueInfo;
        public SensorBelowMinAlertValueEventArgs BelowMinAlertValueInfo;
    }

    
}
