// Stand-in for the outside AnalogModemInterface library (WCA: the sound card of the "TCA" USB
// modem, whose output is wired into the phone line). There is no audio here: playing a file
// copies its bytes unchanged into the line, i.e. the modem's serial line named by the port
// (the unit stand-in's pseudo-terminal), where the unit takes them as the recording. The modem
// tone (the discovery prompt) goes to the modem's speaker, not the line, so it is only noted.
// AudioSeconds reads a file's length from its WAV header (other files: 128 kbit/s assumed).
using System;
using System.IO;
using System.Threading;

namespace AnalogModemInterface
{
    public class WCA
    {
        public int cardoffset = 0;
        public string Playing = "";
        public string PlayingPort = "";

        private Thread player;
        private volatile bool stop;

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
            StopAudio(0);
            PlayingPort = port;
            Playing = modemTone ? ModemTone.Tone.Name : filename;
            if (modemTone) return;
            byte[] audio = File.ReadAllBytes(filename);
            stop = false;
            player = new Thread(() =>
            {
                try
                {
                    using (FileStream line = new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                    {
                        for (int offset = 0; offset < audio.Length && !stop; offset += 1024)
                            line.Write(audio, offset, Math.Min(1024, audio.Length - offset));
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("WCA: " + ex.Message);
                }
            }) { IsBackground = true };
            player.Start();
        }

        public void StopAudio(int code)
        {
            stop = true;
            if (player != null) player.Join();
            player = null;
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
