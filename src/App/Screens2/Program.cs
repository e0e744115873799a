/*
 * Runs a GameScreen to completion, disposes it and returns the device profile's exit code, or 0 if
 * it has none; any exception disposes whatever screen exists, logs a crash and returns -1.
 */
using System;
using App.Screens;
using Core;
using Resources;

namespace App.Screens2
{
    public static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Starts null so the catch block only disposes a screen whose construction finished.
            GameScreen game = null;
            try
            {
                // True only for exactly one non-null argument equal to the startup argument.
                var startupMode = args != null && args.Length == 1 && args[0] != null && args[0].Equals(StringTable.StartupArgument());

                game = new GameScreen(true, default(DeviceProfile.ScreenSize?), null, StringTable.WindowTitle(),
                    true, default(DeviceProfile.ScreenSize?), null, startupMode);
                game.Run();
                // A disposal failure is only printed, so a normal run still exits normally rather
                // than reaching the outer catch.
                try
                {
                    game.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(StringTable.DisposeFailedMessage() + ex);
                }

                // Cleared so that if Finish throws, the catch block won't dispose the screen a
                // second time.
                game = null;
                DeviceProfile.Finish();
                return DeviceProfile.ExitCode ?? 0;
            }
            catch (Exception ex)
            {
                if (game != null)
                {
                    try
                    {
                        game.Dispose();
                    }
                    catch (Exception ex2)
                    {
                        Console.WriteLine(StringTable.DisposeAfterErrorMessage() + ex2);
                    }
                }

                CursorTools.Log(
                    CursorTools.LogLevel.Error,
                    StringTable.CrashMessage(),
                    ex.ToString());
                return -1;
            }
        }
    }
}
