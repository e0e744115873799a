using System;
using System.Diagnostics;

namespace App.Toolkit
{
    /// <summary>
    /// Opens a link or a file with the program the system has for it (a browser for a web
    /// address, xdg-open on Linux).
    /// </summary>
    public static class Installer
    {
        public enum InstallMode
        {
            aKr
        }

        public enum InstallOption
        {
            aKt,
            aKU
        }

        public enum LinkKind
        {
            Web = InstallMode.aKr
        }

        public enum LinkTarget
        {
            External = InstallOption.aKt
        }

        /// <summary>
        /// A target that fails to open is shown in a message box under title.
        /// </summary>
        public static bool a(Core.DeviceProfile device, GuiManager gui, string title, string target, InstallMode mode, InstallOption option)
        {
            if (StringUtil.A(target))
            {
                Core.Log.B(null);
                return false;
            }
            try
            {
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                Core.Log.A(ex);
                Core.CursorTools.A(Core.CursorTools.LogLevel.avn, title, ex.Message, null);
                return false;
            }
        }

        public static bool OpenLink(Core.DeviceProfile device, GuiManager gui, string title, string target, LinkKind kind, LinkTarget where) => a(device, gui, title, target, (InstallMode)kind, (InstallOption)where);
    }
}
