// Stand-in for the iScent2Library scent product library (outside code): serial checks.
namespace iScent2Library
{
    public static class UnitConstants
    {
        /// <summary>Scent units have serials starting with 'A'.</summary>
        public static bool IsUnitScent(string serial)
        {
            return serial.ToUpper().StartsWith("A");
        }
    }
}
