using GarnoVel.Defines;
using GarnoVel.Helpers;
using System.IO;
using System.Windows;

namespace GarnoVel.Singletons
{
    /// <summary>
    /// The program's own settings, kept in Def.Config.App
    /// </summary>
    public class AppConfig
    {
        private static AppConfig _inst;
        public static AppConfig Inst => _inst ?? (_inst = new AppConfig());

        public AppInfo Info { get; private set; } = new AppInfo();

        private AppConfig()
        {
            Read();
        }

        /// <summary>
        /// Reads the file again and puts the main window back where it was saved
        /// </summary>
        public void Load()
        {
            Read();
            Info.AppPos.RestoreWindowState(Application.Current.MainWindow);
        }

        public void Save()
        {
            JsonHelper.Save(Def.Config.App, Info);
        }

        private void Read()
        {
            if (File.Exists(Def.Config.App))
            {
                Info = JsonHelper.Load<AppInfo>(Def.Config.App);
            }
        }

        public class AppInfo
        {
            public WindowPos AppPos { get; set; } = new WindowPos();

            public WindowPos InfoWindowPos { get; set; } = new WindowPos();

            public string BackupPath { get; set; }
        }

        public class WindowPos
        {
            public double Left { get; set; }

            public double Top { get; set; }

            public double Width { get; set; }

            public double Height { get; set; }

            public void SaveWindowState(Window window)
            {
                Rect bounds = window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.Width, window.Height) : window.RestoreBounds;
                Left = bounds.Left;
                Top = bounds.Top;
                Width = bounds.Width;
                Height = bounds.Height;
            }

            public void RestoreWindowState(Window window)
            {
                if (Width <= 0 || Height <= 0)
                {
                    return;
                }

                window.Left = Left;
                window.Top = Top;
                window.Width = Width;
                window.Height = Height;
            }
        }
    }
}
