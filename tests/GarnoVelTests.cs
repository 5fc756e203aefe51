using GarnoVel.Defines;
using GarnoVel.Helpers;
using GarnoVel.Models;
using GarnoVel.Singletons;
using GarnoVel.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarnoVel.Tests
{
    /// <summary>
    /// The program's own classes that run without WPF or the Windows API; each test works in a folder of its own
    /// </summary>
    public class GarnoVelTests : IDisposable
    {
        private readonly string _oldDirectory = Environment.CurrentDirectory;

        public GarnoVelTests()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        public void Dispose()
        {
            string folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = _oldDirectory;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SecondStartFindsTheFirstInstance()
        {
            DuplicateInstanceDetector.Run();

            Assert.True(DuplicateInstanceDetector.Run());
        }

        [Fact]
        public void AppConfigSavedValuesAreReadBack()
        {
            AppConfig.Inst.Info.BackupPath = @"D:\Backup";
            AppConfig.Inst.Info.InfoWindowPos.Left = 120;
            AppConfig.Inst.Info.AppPos.Height = 480;
            AppConfig.Inst.Save();

            AppConfig.AppInfo info = JsonHelper.Load<AppConfig.AppInfo>(Def.Config.App);

            Assert.Equal(@"D:\Backup", info.BackupPath);
            Assert.Equal(120, info.InfoWindowPos.Left);
            Assert.Equal(480, info.AppPos.Height);
        }

        [Fact]
        public void NotificationSettingsAreReadBackInOrder()
        {
            NoticeInfo[] saved =
            {
                new NoticeInfo(Def.Notification.CapsLock.ToString(), true),
                new NoticeInfo(Def.Notification.NumLock.ToString(), false),
                new NoticeInfo(Def.Notification.ScrollLock.ToString(), true),
                new NoticeInfo(Def.Notification.InfoWindow.ToString(), false),
            };
            string json = JsonSerializer.Serialize(saved, new JsonSerializerOptions { WriteIndented = true });

            NoticeInfo[] read = JsonSerializer.Deserialize<NoticeInfo[]>(json);

            Assert.Equal(saved.Select(n => (n.Name, n.Use)), read.Select(n => (n.Name, n.Use)));
        }

        [Fact]
        public void BackupListIsReadBack()
        {
            JsonHelper.Save(Def.Config.Backup, new ObservableCollection<BackupInfo> { new BackupInfo(true, @"C:\Work"), new BackupInfo(false, @"C:\Photos") });

            ObservableCollection<BackupInfo> read = JsonHelper.Load<ObservableCollection<BackupInfo>>(Def.Config.Backup);

            Assert.Equal(new[] { (true, @"C:\Work"), (false, @"C:\Photos") }, read.Select(b => (b.Use, b.Path)));
        }

        [Fact]
        public void PositionListComesBackAtTheNextStart()
        {
            JsonHelper.Save(Def.Config.Position, new[] { new PositionInfo { ProcessName = "notepad", Left = 10, Top = 20, Width = 300, Height = 200 } });

            PositionViewModel vm = new PositionViewModel();
            PositionInfo kept = Assert.Single(vm.PositionList);
            Assert.Equal(("notepad", 10, 20, 300, 200), (kept.ProcessName, kept.Left, kept.Top, kept.Width, kept.Height));
        }
    }
}
