using System;
using System.Windows;

using GarnoVel.Helpers;

namespace GarnoVel
{
    /// <summary>
    /// App.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class App : Application
    {
        internal static bool Duplicated = false;

        internal static bool Iconable = true;

        internal static bool IsPositioning = false;

        protected override void OnStartup(StartupEventArgs e)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            if (DuplicateInstanceDetector.Run())
            {
                Duplicated = true;

                Shutdown();

                MessageBox.Show("The program has already been started.", "JALNOVIA Tools");

                return;
            }

            base.OnStartup(e);
        }
    }
}
