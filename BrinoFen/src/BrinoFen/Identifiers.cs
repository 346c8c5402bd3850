/*
 * Byte indexes of each setting's line in the settings file, passed as the setting argument of
 * Settings.SaveSetting.
 */
namespace BrinoFen
{
    public static class Identifiers
    {
        public const byte Port = 0x00;
        public const byte MaxConnections = 0x01;
        public const byte UserLibDIR = 0x02;
        public const byte SQLAuth = 0x03;
        public const byte Server = 0x04;
        public const byte DB = 0x05;
        public const byte User = 0x06;
        public const byte Pass = 0x07;
    }
}
