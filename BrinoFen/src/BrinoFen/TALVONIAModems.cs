namespace BrinoFen
{
    using System.Windows.Forms;

    /// <summary>
    /// All Modem used by programmer will store in this class
    /// </summary>
    public class TALVONIAModems
    {
        /// <summary>
        /// Details of all detected modem used in application
        /// </summary>
        public static CaldaTixModems[]  Modems= new CaldaTixModems[6];
       
        /// <summary>
        /// All details about a given a single modem
        /// </summary>
       public struct CaldaTixModems
        {
            /// <summary>
            ///  modem
            /// </summary>
            public string ModemInstance;

            /// <summary>
            /// soundcard
            /// </summary>
            public string SoundCardInstance;

            /// <summary>
            ///Serial No
            /// </summary>
            public string SerialNumber;
           
            /// <summary>
            /// audo device and hub index
            /// </summary>
            public string AudioDeviceInstance;
            /// <summary>
            /// Serial port name for this modem.
            /// </summary>
            public string COMPORT;

            /// <summary>
            /// soundcard index
            /// </summary>
            public int SoundCardIndex;
          
            /// <summary>
            /// Yes, No or Kind of Validating
            /// </summary>
            public int Validated;
            /// <summary>
            /// Flag read as an integer, 0 meaning not set by default.
            /// </summary>
            public int ACTIVE;
        }
    }
}
