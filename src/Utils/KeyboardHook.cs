using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using static GarnoVel.Utils.WinApi;

namespace GarnoVel.Utils
{
    /// <summary>
    /// Low-level keyboard hook: raises KeyPressed with the virtual key code on each key down, before the key is passed on
    /// </summary>
    public class KeyboardHook
    {
        public event EventHandler<int> KeyPressed;

        private readonly LowLevelKeyboardProc _proc;

        private IntPtr _hookId = IntPtr.Zero;

        public KeyboardHook()
        {
            _proc = HookCallback;
        }

        public void SetHook()
        {
            using (ProcessModule module = Process.GetCurrentProcess().MainModule)
            {
                _hookId = SetWindowsHookEx(WH_KEYBOARD_LL, _proc, GetModuleHandle(module.ModuleName), 0);
            }
        }

        private IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0 && (wParam == (IntPtr)WM_KEYDOWN || wParam == (IntPtr)WM_SYSKEYDOWN))
            {
                KeyPressed?.Invoke(this, Marshal.ReadInt32(lParam));
            }

            return CallNextHookEx(_hookId, nCode, wParam, lParam);
        }
    }
}
