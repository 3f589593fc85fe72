/*
 * Bindable test schedule with a settable collection of periods. Read-only members give the test
 * and idle durations, the period counts, the total duration and an infinite-period flag. Schedule
 * type, certificate type and configs, comments and title are settable, and a SetScheduleType
 * method exists besides the setter. LoadFrom copies from another schedule and takes a copyAll
 * flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

using GarteVio.Models.Schedule;
using GarteVio.Models.StabilityCertificate;

public interface ITestSchedule : INotifyPropertyChanged
{
    ObservableCollection<ITestConfig2> Periods { get; set; }

    TimeSpan TotalIdlePeriodDuration { get; }

    TimeSpan TotalTestDuration { get; }

    int TestPeriodCount { get; }

    int IdlePeriodCount { get; }

    bool HasInfinitePeriod { get; }

    TimeSpan TotalDuration { get; }

    LandaraScheduleType ScheduleType { get; set; }

    StabilityCertificateType StabilityCertificateType { get; set; }

    string Comments { get; set; }

    ObservableCollection<StabilityCertificateModel> StabilityCertificateConfigs { get; set; }

    string Title { get; set; }

    void SetScheduleType(LandaraScheduleType scheduleType);

    void LoadFrom(ITestSchedule schedule, bool copyAll);
}
