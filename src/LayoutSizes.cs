/*
 * Supplies fixed dialog sizes as doubles: small 570, wide 920, large 720, and positive infinity
 * where no bound applies.
 */
using System;

public static class LayoutSizes {
    private static double HeightDialog500 {
        get { return 500; }
    }

    public static double SmallSize() {
        return HeightDialog500 + 70;
    }

    public static double WideSize() {
        return 920d;
    }

    public static double LargeSize() {
        return HeightDialog500 + 70 + 150;
    }

    public static double UnboundedSize() {
        return Double.PositiveInfinity;
    }
}
