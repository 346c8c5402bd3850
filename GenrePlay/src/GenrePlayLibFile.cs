/*
 * Holds one library entry: slot, lock flag, short ID and file path, all public fields that the
 * only constructor always sets from its arguments.
 */
using System.Windows.Forms;
using BrinoFen;
using CustomControls;

namespace GenrePlay
{
    //holds a single file in the library
    public class GenrePlayLibFile
    {
        //variabls
        public int Slot = -1;
        public bool Lock = false;
        public string ID = "";
        public string Path = "";

        public GenrePlayLibFile(int _slot, bool _lock, string _id, string _path)
        {
            Slot = _slot;
            Lock = _lock;
            ID = _id;
            Path = _path;
        }
    }
}
