using System;

namespace GarnoVel.Defines
{
    public class Def
    {
        public const string Title = "JALNOVIA Tools";
        public const string Version = "1.0.0";

        public class Config
        {
            public const string App = "Config.App.json";
            public const string Position = "Config.Position.json";
            public const string Notification = "Config.Notification.json";
            public const string System = "Config.System.json";
            public const string Backup = "Config.Backup.json";
        }

        public const int PositionUpdateInterval = 2;

        public enum Notification
        {
            CapsLock,
            NumLock,
            ScrollLock,
            InfoWindow
        }

        public enum Flag
        {
            OFF,
            ON
        }

        public enum System
        {
            ScreenSaver
        }

        public const int MouseBeaconInterval = 5;
    }
}
