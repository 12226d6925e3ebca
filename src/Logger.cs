using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Attention cue of the main window: its taskbar button flashes while the user is awaited (StartFlashing)
/// until the user acts (StopFlashing). The Windows call fails elsewhere; the callers catch that.
/// </summary>
internal static class Logger
{
    private const uint FlashStop = 0;
    private const uint FlashAll = 3;
    private const uint FlashUntilForeground = 12;

    [StructLayout(LayoutKind.Sequential)]
    private struct FlashInfo
    {
        public uint Size;
        public IntPtr Window;
        public uint Flags;
        public uint Count;
        public uint Timeout;
    }

    [DllImport("user32.dll")]
    private static extern bool FlashWindowEx(ref FlashInfo info);

    /// <summary>Starts flashing until the window comes to the front.</summary>
    public static void StartFlashing(Form form)
    {
        Flash(form, FlashAll | FlashUntilForeground);
    }

    /// <summary>Stops the flashing.</summary>
    public static void StopFlashing(Form form)
    {
        Flash(form, FlashStop);
    }

    private static void Flash(Form form, uint flags)
    {
        FlashInfo info = new FlashInfo();
        info.Size = (uint)Marshal.SizeOf(typeof(FlashInfo));
        info.Window = form.Handle;
        info.Flags = flags;
        info.Count = uint.MaxValue;
        FlashWindowEx(ref info);
    }
}
