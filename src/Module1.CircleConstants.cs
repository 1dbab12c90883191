// Module1.CircleConstants.cs: the angle and earth constants that each native source file kept as its
// own static copy (pi, the full circle in semicircles, and the factors derived from them).

using System;

unsafe internal partial class Module1
{
    // The tolerance of a point comparison: the single-precision epsilon, FLT_EPSILON.
    internal static float PointTolerance = 1.192092896e-07f;

    // Pi of each copy.
    internal static double PiA = Math.PI, PiB = Math.PI, PiC = Math.PI, PiD = Math.PI, PiE = Math.PI, PiF = Math.PI;
    internal static double rpg = Math.PI, rpl = Math.PI, rpx = Math.PI, rsa = Math.PI, qcf = Math.PI, qfu = Math.PI;

    // One full circle in semicircles (2^31 semicircles are 180 degrees).
    internal static double FullAngleA = 4294967296.0, FullAngleB = 4294967296.0, FullAngleC = 4294967296.0,
        FullAngleD = 4294967296.0, FullAngleE = 4294967296.0;
    internal static double rpu = 4294967296.0, qcc = 4294967296.0, qfr = 4294967296.0;

    // Semicircles per radian: full circle / (2 pi).
    internal static double RadiansFactorA = 4294967296.0 / (2.0 * Math.PI), RadiansFactorB = 4294967296.0 / (2.0 * Math.PI),
        RadiansFactorC = 4294967296.0 / (2.0 * Math.PI), RadiansFactorD = 4294967296.0 / (2.0 * Math.PI),
        RadiansFactorE = 4294967296.0 / (2.0 * Math.PI);
    internal static double rpv = 4294967296.0 / (2.0 * Math.PI), qcd = 4294967296.0 / (2.0 * Math.PI),
        qfs = 4294967296.0 / (2.0 * Math.PI);

    // Degrees per radian: 180 / pi (DegreesFactorF is the inverse, pi / 180).
    internal static double DegreesFactorA = 180.0 / Math.PI, DegreesFactorB = 180.0 / Math.PI, DegreesFactorC = 180.0 / Math.PI,
        DegreesFactorD = 180.0 / Math.PI, DegreesFactorE = 180.0 / Math.PI, DegreesFactorF = Math.PI / 180.0;
    internal static double rph = 180.0 / Math.PI, rpm = 180.0 / Math.PI, rpy = 180.0 / Math.PI, rsb = 180.0 / Math.PI,
        qcg = 180.0 / Math.PI, qfv = 180.0 / Math.PI;

    // The circle's length in semicircles, 2 pi r with r the semicircles per radian, and its length
    // per degree (length / 360).
    internal static double rsf = Math.PI, rsq = Math.PI, rth = Math.PI, rtt = Math.PI, ruf = Math.PI, ruq = Math.PI, rvb = Math.PI, rvm = Math.PI;
    internal static double rsg = (4294967296.0 / (2.0 * Math.PI)), rsr = (4294967296.0 / (2.0 * Math.PI)), rti = (4294967296.0 / (2.0 * Math.PI)), rtu = (4294967296.0 / (2.0 * Math.PI)), rug = (4294967296.0 / (2.0 * Math.PI)), rur = (4294967296.0 / (2.0 * Math.PI)),
        rvc = (4294967296.0 / (2.0 * Math.PI)), rvn = (4294967296.0 / (2.0 * Math.PI));
    internal static double rsj = 360.0, rsu = 360.0, rtl = 360.0, rtx = 360.0, ruj = 360.0, ruu = 360.0, rvf = 360.0, rvq = 360.0;
    internal static double rsh = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)), rss = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)), rtj = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)),
        rtv = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)), ruh = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)), rus = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)),
        rvd = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)), rvo = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI));
    internal static double rsk = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0, rsv = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0,
        rtm = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0, rty = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0,
        ruk = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0, ruv = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0,
        rvg = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0, rvr = 2.0 * Math.PI * (4294967296.0 / (2.0 * Math.PI)) / 360.0;
}
