/*
 * Sorts strings through the Windows shell function StrCmpLogicalW, so runs of digits compare as
 * numbers: "item2" comes before "item10".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace syneNex
{
    public class UnitComparer : IComparer<String>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string x, string y);

        public int Compare(String x, String y)
        {
            return StrCmpLogicalW(x, y);
        }
    }
}
