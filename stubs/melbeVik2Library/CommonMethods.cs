// Stand-in for the melbeVik2Library scheduling library: only the view numbers that
// syneNex.MainForm.MainLock compares with logclass.GlobalOpenForm (Add is the load view 3,
// Edit the connect-back view 4).
namespace melbeVik2Library
{
    public static class CommonMethods
    {
        public static class Calledfrom
        {
            public const byte Show = 1;
            public const byte ConnectClosed = 2;
            public const byte Group = 6;
            public const byte Add = 3;
            public const byte Edit = 4;
        }
    }
}
