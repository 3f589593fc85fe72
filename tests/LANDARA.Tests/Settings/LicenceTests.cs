/*
 * Checks that a LicenseChecker asked to activate online ends with a state that exists but is
 * invalid and has DateTime.MinValue as its expiration.
 */
using System;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void Licence_StaysUnlicensed_WhenOnlineActivationIsTried()
    {
        // Reading Directory_ runs the lazy ProgramHome setup before the checker is built.
        var _ = ProgramHome.Directory_;
        var checker = new LicenseChecker();

        checker.CheckLicenseOnline();

        Assert.True(checker.HasState());
        Assert.False(checker.GetState().IsValid);
        Assert.Equal(DateTime.MinValue, checker.GetState().LicenseExpirationDate);
    }
}
