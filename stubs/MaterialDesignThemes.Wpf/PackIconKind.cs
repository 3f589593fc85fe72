// Stand-in for MaterialDesignThemes' PackIconKind (not served): the kinds the program names.
namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Holds only these kinds, while the library's enum has thousands more.
    /// </summary>
    public enum PackIconKind
    {
        AccountHardHat,
        AlertBox,
        AlertDecagram,
        ArrowDownBold,
        ArrowUpBold,
        BatteryCharging50,
        CheckCircle,
        Cogs,
        CoolantTemperature,
        CurrentDc,
        DotsHorizontal,
        Fan,
        Fire,
        FlagVariantOutline,
        FlaskOutline,
        GaugeFull,
        Magnify,
        Memory,
        PowerPlug,
        Refresh,
        Speedometer,
        Stairs,
        TimerOutline,
        VideoPlus,
    }
}
