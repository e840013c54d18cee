/*
 * Printer status codes, with Normal as 1 and every other state given a distinct negative value.
 */
using System;

namespace ComBusinessLayer.BaseBusiness
{
    public enum EnumPrinterStatus
    {
        Normal=1,
        NetError=-1,
        OutOfPaper=-2,
        OffLine=-3,
        Exception=-4,
        Printing=-5,
        SetInfoError=-6,
        PrnError=-7,
        PrnRepError=-8,
        PrnSetError=-9
    }
}
