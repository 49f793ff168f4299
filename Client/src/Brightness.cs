using System;
using System.Runtime.InteropServices;

namespace Client
{
    /// <summary>
    /// The display's brightness through its gamma ramp (gdi32 SetDeviceGammaRamp on the screen).
    /// </summary>
    public static class Brightness
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Ramp
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Red;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Green;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public ushort[] Blue;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern bool SetDeviceGammaRamp(IntPtr hDC, ref Ramp ramp);

        /// <summary>
        /// 100 is the display's own ramp, 0 half of it; false when Windows refused the ramp.
        /// </summary>
        public static bool SetBrightness(byte brightness)
        {
            int percent = Math.Min((int)brightness, 100);
            Ramp ramp = new Ramp { Red = new ushort[256], Green = new ushort[256], Blue = new ushort[256] };
            for (int i = 0; i < 256; i++)
            {
                ramp.Red[i] = ramp.Green[i] = ramp.Blue[i] = (ushort)(i * 257 * (50 + percent / 2.0) / 100);
            }
            IntPtr screen = GetDC(IntPtr.Zero);
            try
            {
                return SetDeviceGammaRamp(screen, ref ramp);
            }
            finally
            {
                ReleaseDC(IntPtr.Zero, screen);
            }
        }
    }
}
