// Stand-in for the tamper-proof clock plug-in (not its code): UnbiasedTime.Ins.Now() gives the
// machine's clock.
using System;

public class UnbiasedTime
{
    public static readonly UnbiasedTime Ins = new UnbiasedTime();

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
