/*
 * Shows a text report of CPU, RAM, storage, motherboard and OS details, gathered once when the
 * view model is built. It also holds one setting that starts or stops a screen-saver prevention
 * helper. That setting is saved as a one-element JSON array at Def.Config.System, in the same
 * NoticeInfo shape as the notification settings, and read back by index.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using GarnoVel.Defines;
using GarnoVel.Helpers;
using GarnoVel.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace GarnoVel.ViewModels
{
    /// <summary>
    /// SystemViewModel
    /// </summary>
    public class SystemViewModel : ObservableObject
    {
        public string SystemInfo
        {
            get => _systemInfo;
            set => SetProperty(ref _systemInfo, value, "SystemInfo");
        }
        private string _systemInfo = string.Empty;

        private bool _preventScreenSaver;
        public bool PreventScreenSaver
        {
            get => _preventScreenSaver;
            set
            {
                // Saves before acting on the helper, and calls Start or Stop on every set, even
                // when the value has not changed.
                SetProperty(ref _preventScreenSaver, value, "PreventScreenSaver");
                Save(Def.Config.System);
                if (value)
                    _pss.Start();
                else
                    _pss.Stop();
            }
        }

        /// <summary>
        /// Created by a field initializer, so it exists before the constructor's Load sets
        /// PreventScreenSaver and may start it.
        /// </summary>
        Helpers.PreventScreenSaver _pss = new Helpers.PreventScreenSaver();

        public SystemViewModel()
        {
            Load(Def.Config.System);
            UpdateSystemInfo();
        }

        /// <summary>
        /// Each section is a bracketed heading, then the helper's text, then a blank line, except
        /// after the OS section.
        /// </summary>
        private void UpdateSystemInfo()
        {
            SystemInfoHelper info = new SystemInfoHelper();

            StringBuilder strb = new StringBuilder();

            strb.AppendLine("[ CPU ]");
            strb.AppendLine(info.GetCPUInfo());
            strb.AppendLine("");
            strb.AppendLine("[ RAM ]");
            strb.AppendLine(info.GetRAMInfo());
            strb.AppendLine("");
            strb.AppendLine("[ STORAGE ]");
            strb.AppendLine(info.GetStorageInfo());
            strb.AppendLine("");
            strb.AppendLine("[ MOTHER BOARD ]");
            strb.AppendLine(info.GetMotherboardInfo());
            strb.AppendLine("");
            strb.AppendLine("[ OS ]");
            strb.AppendLine(info.GetOSInfo());

            SystemInfo = strb.ToString();
        }

        private bool Save(string filePath)
        {
            try
            {
                JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true };

                List<NoticeInfo> infoList = new List<NoticeInfo>()
                {
                    new NoticeInfo(Def.System.ScreenSaver.ToString(), PreventScreenSaver),
                };

                string json = JsonSerializer.Serialize(infoList.ToArray(), options);
                infoList.Clear();

                File.WriteAllText(filePath, json);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// A missing file is created with the default value of true, which also starts the helper
        /// through the setter. Only the first array element is read.
        /// </summary>
        private bool Load(string filePath)
        {
            try
            {
                if (File.Exists(filePath) == false)
                {
                    MakeDefaultData();
                    Save(filePath);
                }

                string json = File.ReadAllText(filePath);
                NoticeInfo[] infoList = JsonSerializer.Deserialize<NoticeInfo[]>(json);

                int index = 0;
                PreventScreenSaver = infoList[index++].Use;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        private void MakeDefaultData()
        {
            PreventScreenSaver = true;
        }
    }
}
