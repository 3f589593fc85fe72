/*
 * Tests VersionUpdateChecker's choice of a newer release from given release data under each update
 * setting. It also tests how LandaraVersion parses version strings and orders them by number, then
 * release type, then revision.
 */
using GarteVio.Data.VersionUpdate;
using GarteVio.Models.VersionUpdate;
using Xunit;

public class VersionUpdateTests
{
    /// <summary>
    /// Stable is always filled in. Testing stays null when no testing version string is given,
    /// which stands for "no testing release on offer".
    /// </summary>
    private static LandaraLatestReleaseWithChangelog Latest(string stable, string testing) => new LandaraLatestReleaseWithChangelog
    {
        Stable = new LandaraReleaseWithChangelog { Release = new LandaraRelease { Version = new LandaraVersion(stable) } },
        Testing = testing == null ? null : new LandaraReleaseWithChangelog { Release = new LandaraRelease { Version = new LandaraVersion(testing) } }
    };

    /// <summary>
    /// Builds a checker on fresh HeldSettings holding the given choice, then reports the release
    /// data to it. The handler keeps only the last event argument, so the returned array has either
    /// zero elements or one.
    /// </summary>
    private static (VersionUpdateChecker checker, NewerVersionAvailableArgs[] found) Check(VersionUpdateCheckType choice, LandaraLatestReleaseWithChangelog latest)
    {
        var _ = ProgramHome.Directory_;
        var settings = new HeldSettings();
        settings.GetSettings().CheckForUpdates = choice;
        var checker = new VersionUpdateChecker(new LicenseChecker(), settings);
        NewerVersionAvailableArgs found = null;
        checker.AddNewerVersionHandler((s, e) => found = e);
        checker.ReportNewerVersion(latest);
        return (checker, found == null ? new NewerVersionAvailableArgs[0] : new[] { found });
    }

    [Fact]
    public void NewerVersion_FoundUnlessChecksAreDisabled()
    {
        // A version of 99.0.0 is above any real build, so a Stable check must find it newer.
        var (checker, found) = Check(VersionUpdateCheckType.Stable, Latest("99.0.0", null));
        Assert.True(checker.NewerVersionAvailable);
        Assert.Single(found);
        Assert.Equal(99, checker.NewerRelease.Version.Major);

        (checker, found) = Check(VersionUpdateCheckType.Disabled, Latest("99.0.0", null));
        Assert.False(checker.NewerVersionAvailable);
        Assert.Empty(found);
    }

    [Fact]
    public void Choice_TestingReleasesOnlyWhenAskedForAndOffered()
    {
        // Both setups offer beta2 as the testing release. Only StableAndTesting picks it. Without
        // a testing release, StableAndTesting falls back to the stable one.
        Assert.Equal(LandaraReleaseType.Stable, Check(VersionUpdateCheckType.Stable, Latest("99.0.0", "99.1.0.beta2")).checker.NewerRelease.Version.Type);
        Assert.Equal(LandaraReleaseType.Beta, Check(VersionUpdateCheckType.StableAndTesting, Latest("99.0.0", "99.1.0.beta2")).checker.NewerRelease.Version.Type);
        Assert.Equal(LandaraReleaseType.Stable, Check(VersionUpdateCheckType.StableAndTesting, Latest("99.0.0", null)).checker.NewerRelease.Version.Type);
    }

    [Fact]
    public void Versions_OrderByNumbersThenTypeThenRevision()
    {
        var beta = new LandaraVersion("3.1.2.beta4");
        Assert.Equal(LandaraReleaseType.Beta, beta.Type);
        Assert.Equal(4, beta.Revision);
        Assert.Equal(LandaraReleaseType.Alpha, new LandaraVersion("3.1.2.Alpha1").Type);

        // With equal numbers, a version without a suffix ranks above beta4. beta5 beats beta4 by
        // revision. alpha9 loses to beta4 because the type counts before the revision.
        Assert.True(new LandaraVersion("3.1.2").CompareTo(beta) > 0);
        Assert.True(new LandaraVersion("3.1.2.beta5").CompareTo(beta) > 0);
        Assert.True(new LandaraVersion("3.1.2.alpha9").CompareTo(beta) < 0);
        // The numbers compare part by part from the left: 3.2 beats 3.1.9 at the second part, and
        // 4 beats 3.9.9 at the first.
        Assert.True(new LandaraVersion("3.2").CompareTo(new LandaraVersion("3.1.9")) > 0);
        Assert.True(new LandaraVersion("4").CompareTo(new LandaraVersion("3.9.9")) > 0);
        Assert.Equal(0, new LandaraVersion("3.1.2").CompareTo(new LandaraVersion("3.1.2")));

        // A plain numeric fourth part still yields a type: 99 parses as Stable and 7 as Beta.
        Assert.Equal(LandaraReleaseType.Stable, LandaraVersion.ParseVersion("3.1.2.99").Type);
        Assert.Equal(LandaraReleaseType.Beta, LandaraVersion.ParseVersion("3.1.2.7").Type);
    }
}
