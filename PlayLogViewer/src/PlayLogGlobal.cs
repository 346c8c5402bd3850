using System;
using System.Globalization;
using BrinoFen;

namespace PlayLogViewer
{
    /// <summary>
    /// Play logs are kept by iLink units on firmware 7 and later (the "700 products" whose play-log
    /// state the connect reads). The PlayLog table holds 8-character serials, as IsTypeiLink needs.
    /// </summary>
    public static class PlayLogGlobal
    {
        public static bool isUnitPlayLogCapable(TALVONIAStudioGlobal unitGlobal)
        {
            decimal firmware;
            return logclass.IsTypeiLink(unitGlobal.Unit.SerialNo)
                && decimal.TryParse(unitGlobal.Unit.Firmware, NumberStyles.Number, CultureInfo.InvariantCulture, out firmware) && firmware >= 7;
        }
    }
}
