namespace App.Sessions
{
    /// <summary>
    /// What the host needs before any profile loads: the phone rotation lock and the hybrid
    /// mode, as GameSettings last saved them.
    /// </summary>
    public struct StartupSettings
    {
        public GameSettings.RotationSetting Rotation;
        public App.Toolkit.DeviceProfile.HybridMode HybridMode;
    }

    public partial class GameSettings
    {
        public enum RotationSetting
        {
            Auto,
            PortraitOnly,
            LandscapeOnly
        }

        public static class RotationLock
        {
            public const RotationSetting PortraitOnly = RotationSetting.PortraitOnly;
            public const RotationSetting LandscapeOnly = RotationSetting.LandscapeOnly;
        }

        public static class DefaultRotation
        {
            public const RotationSetting aQX = RotationSetting.Auto;
        }
    }
}
