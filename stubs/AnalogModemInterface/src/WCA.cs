// Stand-in for the outside AnalogModemInterface library (WCA: the "TCA" USB modem's sound card).
// There is no sound card here: PlayAudio/StopAudio keep what the card would be playing, and
// AudioSeconds reads a file's length from its WAV header (other files: 128 kbit/s assumed).
using System;
using System.IO;

namespace AnalogModemInterface
{
    public class WCA
    {
        public int cardoffset = 0;
        public string Playing = "";
        public string PlayingPort = "";

        public double AudioSeconds(string filename)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(filename)))
            {
                byte[] head = r.ReadBytes(44);
                if (head.Length == 44 && head[0] == 'R' && head[1] == 'I' && head[8] == 'W')
                {
                    int byteRate = BitConverter.ToInt32(head, 28);
                    return (double)(r.BaseStream.Length - 44) / byteRate;
                }
                return r.BaseStream.Length / (128000.0 / 8);
            }
        }

        public void PlayAudio(string port, string filename, int mode, bool modemTone)
        {
            PlayingPort = port;
            Playing = modemTone ? ModemTone.Tone.Name : filename;
        }

        public void StopAudio(int code)
        {
            Playing = "";
        }
    }
}

namespace ModemTone
{
    // The test tone the modem plays when PlayAudio is asked for a modem tone instead of a file.
    public static class Tone
    {
        public const string Name = "modem-tone";
    }
}
