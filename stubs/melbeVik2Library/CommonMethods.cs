// Stand-in for the melbeVik2Library scheduling library: only the view numbers that
// syneNex.MainForm.MainLock compares with logclass.GlobalOpenForm.
namespace melbeVik2Library
{
    public static class CommonMethods
    {
        public static class Calledfrom
        {
            public const byte Show = 1;
            public const byte ConnectClosed = 2;
            public const byte Group = 6;
            public const byte Add = 7;
            public const byte Edit = 8;
        }
    }
}
