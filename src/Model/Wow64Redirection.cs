using System;
using System.Runtime.InteropServices;

namespace QualeNia.Model
{
    /// <summary>
    /// Turns WOW64 file-system redirection off on a 64-bit OS until disposed, so that a 32-bit
    /// process reaches the 64-bit System32. Redirection is per thread.
    /// </summary>
    public class Wow64Redirection : IDisposable
    {
        private IntPtr oldValue = IntPtr.Zero;
        private bool disabled;

        public Wow64Redirection()
        {
            if (Environment.Is64BitOperatingSystem)
            {
                this.disabled = Wow64DisableWow64FsRedirection(ref this.oldValue);
            }
        }

        public void Dispose()
        {
            if (this.disabled)
            {
                Wow64RevertWow64FsRedirection(this.oldValue);
                this.disabled = false;
            }
        }

        [DllImport("kernel32.dll")]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);
        [DllImport("kernel32.dll")]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);
    }
}
