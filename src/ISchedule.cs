/*
 * Bindable test schedule: an ordered, editable collection of periods with read-only totals and
 * counts for test and idle periods, a flag for an infinite period, a schedule type, stability
 * certificate data, a title and comments.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Models.Schedule;
using GarteVio.Models.StabilityCertificate;

public interface ISchedule : INotifyPropertyChanged
{
    ObservableCollection<ITestSchedulePeriod> Periods { get; set; }

    TimeSpan TotalIdlePeriodDuration { get; }

    TimeSpan TotalTestDuration { get; }

    int TestPeriodCount { get; }

    int IdlePeriodCount { get; }

    bool HasInfinitePeriod { get; }

    TimeSpan TotalDuration { get; }

    LandaraScheduleType ScheduleType { get; set; }

    StabilityCertificateType StabilityCertificateType { get; set; }

    string Comments { get; set; }

    ObservableCollection<CertificateInfo> StabilityCertificateConfigs { get; set; }

    string Title { get; set; }

    void SetScheduleType(LandaraScheduleType scheduleType);

    /// <summary>
    /// Takes another schedule as the source, with keepType passed beside it as a flag.
    /// </summary>
    void Update(ISchedule schedule, bool keepType);
}
