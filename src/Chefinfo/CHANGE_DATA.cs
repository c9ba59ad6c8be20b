/*
 * Three data-change levels with power-of-two values and a fixed interop GUID.
 */
using System;

namespace Pelsaria.PelsaLin.Chefinfo
{
    [System.Runtime.InteropServices.Guid("B32CB40E-CF84-443C-8560-C8B7E293461E")]
    public enum CHANGE_DATA
    {
        Uncritical = 1,
        CriticalRequireRefresh = 2,
        CriticalRequireDelete = 4,
    }

}
