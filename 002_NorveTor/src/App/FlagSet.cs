/*
 * Six single-bit flags that combine by bitwise OR; NoneValue means none set.
 */
using System;

namespace App
{
    [Flags]
    internal enum FlagSet : int
    {
        NoneValue = 0,
        FirstFlag = 1,
        SecondFlag = 2,
        ThirdFlag = 4,
        FourthFlag = 8,
        FifthFlag = 16,
        SixthFlag = 32,
    }
}
