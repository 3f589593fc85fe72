/*
 * Declares the enums, event delegate signatures, a packed struct and the test contract shared by
 * the rest of the program, spread over several namespaces. The enums carry explicit values grouped
 * in bands, so a stored or compared number keeps its meaning when members are added. CPULinPack
 * implements TestInterface, and its workers report the TestProcessStatus values declared here.
 */
namespace LANDARA {
    using LANDARA.Monito;

    using LANDARA.DesignControls;

    /// <summary>
    /// Values are explicit, so reordering members does not change the numbers; Testing sits at 10,
    /// apart from the two lower states.
    /// </summary>
    public enum ApplicationStatus {
        Idle = 0, 

        Monitoring = 1, 
        Testing = 10
    }

    /// <summary>
    /// Values 0 to 6 are end states of a test and 10 and up are states while it is active, so a
    /// check such as status &gt;= Starting splits the two groups only while this numbering holds.
    /// </summary>
    public enum TestStatus {
        Stopped = 0, 
        UserCancelled = 1, 
        Finished = 2, 
        ErrorDetected = 3, 
        SensorOverMaxValue = 4, 
        SensorBelowMinValue = 5, 
        CouldNotStart = 6, 

        Starting = 10, 
        Running = 11, 

        FirstIdle = 12, 
        SecondIdle = 13
    }

    public enum TestErrorType {
        ComputeError = 0, 

        NotEnoughMem = 10, 
        BinaryMissing = 11, 

        Unknown = 12,

        None = 20
    }

    /// <summary>
    /// Bands by tens: 0 stopped, 10s starting and running, 20 a non-blocking error, 30 an error,
    /// 40s a launch failure for lack of memory or of the executable; CPULinPackWorker sets Stopped,
    /// Starting, Running, ErrorDetected, NotEnoughMemory and BinaryMissing.
    /// </summary>
    public enum TestProcessStatus {
        Stopped = 0, 

        Starting = 10, 
        Running = 11, 

        NonBlockingErrorDetected = 20, 

        ErrorDetected = 30, 

        NotEnoughMemory = 40, 
        BinaryMissing = 41
    }

    public enum TestValueType {
        FPS = 0, 
        ErrorValue = 1, 
        ErrorCount = 2, 
        CoreOnWhichErrorOccured = 3
    }

    public enum MonitoringFormLocation {
        Left = 0, 
        Right = 1, 
        Float = 2
    }

    public enum MonitoringFormDisplayStyle {
        None = 0, 
        Graph = 1, 
        Table = 2, 
        Both = 3
    }

    public enum GraphXAxisUnit {
        Seconds = 0, 
        Minutes = 1, 
        Hours = 2
    }

    public enum CPUOCCTTestMode {
        Small = 0, 
        Medium = 1, 
        Large = 2
    }
}

namespace LANDARA.DesignControls {
    public enum ImgBtnState {
        Disabled = 0, 
        Active = 1, 
        MouseOver = 2, 
        Down = 3, 
        Selected = 4, 
        Blinking = 5
    }

    // Custom Event Handling
    public delegate void OnBtnClickEventHandler(object source, System.EventArgs e);
    public delegate void TabChangedEventHandler(object source, TabChangedEventArgs e);

    public delegate void BNDrawItemEventHandler(object sender, System.Windows.Forms.DrawItemEventArgs e);
    public delegate void BNMeasureItemEventHandler(object sender, System.Windows.Forms.MeasureItemEventArgs e);
    public delegate void BNDroppedDownEventHandler(object sender, System.EventArgs e);

    public delegate void MonitoringGroupResizeEventHandler(object source, MonitoringGroupResizeEventArgs e);
    public delegate void InfoGroupResizeEventHandler(object source, InfoGroupResizeEventArgs e);
    public delegate void HelpGroupResizeEventHandler(object source, HelpGroupResizeEventArgs e);
}

namespace LANDARA.Monito {
    // Event Handling
    public delegate void SensorRefreshEventHandler(object source, System.EventArgs e);
    public delegate void SensorOverMaxAlertValueEventHandler(object source, SensorOverMaxAlertValueEventArgs e);
    public delegate void SensorBelowMinAlertValueEventHandler(object source, SensorBelowMinAlertValueEventArgs e);
}

namespace Utilities {
    public enum NotificationType { Silent, Inform, Ask };
}

namespace LANDARA.Test {
    using System;
    using System.Runtime.InteropServices;

    public delegate void BlinkHandler(object source, EventArgs e);
    public delegate void UnBlinkHandler(object source, EventArgs e);
    public delegate void StatusChangedEventHandler(object source, StatusChangedEventArgs e);

    /// <summary>
    /// Sequential with Pack = 1 lays the fields out in declared order with no padding, so seven
    /// 16-bit fields take 14 bytes and the fixed Status buffer 64 more, 78 bytes in all; the fixed
    /// buffer is why the struct is unsafe.
    /// </summary>
    [ StructLayout(LayoutKind.Sequential, Pack = 1) ]
    internal unsafe struct CPUOCCTShMemStruct {
        public UInt16 StopFlag;
        public UInt16 Min;
        public UInt16 Max;
        public UInt16 Mem;
        public UInt16 Prio;
        public UInt16 NumTh;
        public UInt16 ErrorSim;

        public fixed UInt16 Status[32];
    }
}

namespace LANDARA.Translation {
    public delegate void OnChangeLanguageEventHandler(object source, System.EventArgs e);
}

namespace LANDARA.Test {
    using LANDARA.Monito;

    /// <summary>
    /// Contract for one test run: Start and Stop return whether they succeeded, UpdateStatus
    /// refreshes and returns the state, and in CPULinPack Status returns the value UpdateStatus
    /// last computed.
    /// </summary>
    internal interface TestInterface {
        TestProcessStatus Status { get; }
        TestType Type { get; }
        string Name { get; }

        string ConfigStr { get; }

        bool Start();
        bool Stop();

        TestProcessStatus UpdateStatus();

        double GetCPUUsage();
    }
}
