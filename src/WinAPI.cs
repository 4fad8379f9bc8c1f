using System;
using System.Runtime.InteropServices;

namespace SvLib
{
    public static class WinAPI
    {
        /// <summary>
        /// Sends exactly one INPUT through ref. The call returns how many events were inserted,
        /// which is 0 if input was blocked.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint SendInput(uint nInputs, ref INPUT pInputs, int cbSize);

        public struct KEYBDINPUT
        {
            /// <summary>
            /// Virtual-key code. With KEYEVENTF_SCANCODE in dwFlags, wScan is used instead.
            /// </summary>
            public short wVk;
            public short wScan;
            public int dwFlags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        public struct HARDWAREINPUT
        {
            public int uMsg;
            public short wParamL;
            public short wParamH;
        }

        public struct MOUSEINPUT
        {
            public int dx;
            public int dy;
            public int mouseData;
            public int dwFlags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// Explicit offsets overlay ki, mi and hi like the Win32 union, which starts at offset 8 in
        /// a 64-bit process. Only the member matching type is meaningful: 0 mouse, 1 keyboard,
        /// 2 hardware.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct INPUT
        {
            [FieldOffset(0)]
            public int type;
            [FieldOffset(8)]
            public KEYBDINPUT ki;
            [FieldOffset(8)]
            public MOUSEINPUT mi;
            [FieldOffset(8)]
            public HARDWAREINPUT hi;
        }
    }

    /// <summary>
    /// Values run 0 to 4 in the order left, middle, right, side 1, side 2.
    /// </summary>
    public enum MouseButtons
    {
        /// <summary>
        /// 鼠标左键
        /// </summary>
        LeftButton = 0,
        /// <summary>
        /// 鼠标中键
        /// </summary>
        MiddleButton = 1,
        /// <summary>
        /// 鼠标右键
        /// </summary>
        RightButton = 2,
        /// <summary>
        /// 鼠标侧边按钮1（一般为后退键）
        /// </summary>
        ExtraButton1 = 3,
        /// <summary>
        /// 鼠标侧边按钮2（一般为前进键）
        /// </summary>
        ExtraButton2 = 4,
    }
}
