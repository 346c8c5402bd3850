// Stand-in for the outside TreeViewDragDrop.DragHelper (comctl32 ImageList drag-image calls).
// Where comctl32 is not there (Mono on Linux) the drag goes on without the image.
using System;
using System.Runtime.InteropServices;

namespace TreeViewDragDrop
{
    public static class DragHelper
    {
        [DllImport("comctl32.dll", EntryPoint = "ImageList_BeginDrag")]
        private static extern bool BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragEnter")]
        private static extern bool DragEnter(IntPtr hwndLock, int x, int y);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragLeave")]
        private static extern bool DragLeave(IntPtr hwndLock);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragMove")]
        private static extern bool DragMove(int x, int y);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragShowNolock")]
        private static extern bool DragShowNolock(bool fShow);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_EndDrag")]
        private static extern void EndDrag();

        public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot) { return Call(() => BeginDrag(himlTrack, iTrack, dxHotspot, dyHotspot)); }
        public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y) { return Call(() => DragEnter(hwndLock, x, y)); }
        public static bool ImageList_DragLeave(IntPtr hwndLock) { return Call(() => DragLeave(hwndLock)); }
        public static bool ImageList_DragMove(int x, int y) { return Call(() => DragMove(x, y)); }
        public static bool ImageList_DragShowNolock(bool fShow) { return Call(() => DragShowNolock(fShow)); }
        public static void ImageList_EndDrag() { Call(() => { EndDrag(); return true; }); }

        private static bool Call(Func<bool> native)
        {
            try { return native(); }
            catch (DllNotFoundException) { return true; }
            catch (EntryPointNotFoundException) { return true; }
        }
    }
}
