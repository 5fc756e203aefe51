/*
 * Keeps a list of source folders, each with a use flag, saves it as JSON at the Def.Config.Backup
 * path, and archives each enabled folder into a chosen backup folder with the tar command.
 * MainCommand sends string parameters from the view either to the folder pickers or to the backup
 * run. RemoveCommand drops an entry, and every change to the list is written back at once through
 * Save. Backup and HandleFileDrop set the main view model's IsBusy flag while they work and end
 * with a summary in a message box. The backup target folder is read from and written back to
 * AppConfig.Inst.
 */
using CommunityToolkit.Mvvm.Input;
using GarnoVel.Bases;
using GarnoVel.Defines;
using GarnoVel.Helpers;
using GarnoVel.Models;
using GarnoVel.Singletons;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using IOPath = System.IO.Path;

namespace GarnoVel.ViewModels
{
    internal class BackupViewModel : ViewModelBase
    {
        public IRelayCommand<string> MainCommand { get; }

        public IRelayCommand RemoveCommand { get; }

        /// <summary>
        /// Load replaces this collection as a whole, so bindings learn of the new list through the
        /// property's change notification rather than through item events.
        /// </summary>
        private ObservableCollection<BackupInfo> _infoList = new ObservableCollection<BackupInfo>();
        public ObservableCollection<BackupInfo> InfoList
        {
            get => _infoList;
            set => SetProperty(ref _infoList, value);
        }

        private string _backupFolderPath;
        public string BackupFolderPath
        {
            get => _backupFolderPath;
            set => SetProperty(ref _backupFolderPath, value);
        }

        private string _selectedFolderPath;
        public string SelectedFolderPath
        {
            get => _selectedFolderPath;
            set => SetProperty(ref _selectedFolderPath, value);
        }

        private MainWindowViewModel _mvm;

        /// <summary>
        /// The list is loaded here, so a missing file shows its message while the view model is
        /// being built and leaves the empty initial list.
        /// </summary>
        public BackupViewModel(MainWindowViewModel mvm) : base()
        {
            Name = "Backup";
            MainCommand = new RelayCommand<string>(MainCommand_Function);
            RemoveCommand = new RelayCommand<BackupInfo>(RemoveCommand_Function);

            BackupFolderPath = AppConfig.Inst.Info.BackupPath;
            Load();

            _mvm = mvm;
        }

        /// <summary>
        /// The parameter is compared in lower case, and an unknown value does nothing. The "load"
        /// and "save" values only change _mvm.IsBusy.
        /// </summary>
        private void MainCommand_Function(string para)
        {
            switch (para.ToLower()) 
            {
                case "change": ChangeBackupPath(); break;
                case "add": OpenFileDialog(); break;
                case "load": _mvm.IsBusy = false; break;
                case "save": _mvm.IsBusy = true; break;
                case "backup":  Backup(); break;
            }
        }

        /// <summary>
        /// RemoveCommand is declared as IRelayCommand but built as RelayCommand&lt;BackupInfo&gt;,
        /// so the view passes in the entry to remove.
        /// </summary>
        private void RemoveCommand_Function(BackupInfo info)
        {
            InfoList.Remove(info);
            Save();
        }

        /// <summary>
        /// Updates both the bound property and the app-wide config, and saves that config. The
        /// final Save rewrites the source list, which this method does not change.
        /// </summary>
        private void ChangeBackupPath() 
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.Title = "Select a folder";

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                BackupFolderPath = dialog.FileName;
                AppConfig.Inst.Info.BackupPath = dialog.FileName;
                AppConfig.Inst.Save();
                Save();
            }
        }

        /// <summary>
        /// New entries are added with Use set to true. There is no duplicate check, so the same
        /// folder can appear more than once.
        /// </summary>
        private void OpenFileDialog()
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.Title = "Select a folder";

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                SelectedFolderPath = dialog.FileName;
                InfoList.Add(new BackupInfo(true, SelectedFolderPath));
                Save();
            }
        }

        /// <summary>
        /// Shows the exception message and returns false instead of throwing. Every caller shown
        /// ignores the result and carries on.
        /// </summary>
        private bool Save()
        {
            try
            {
                JsonHelper.Save(Def.Config.Backup, InfoList);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Name);
                return false;
            }
        }

        /// <summary>
        /// Shows a message and returns false when the file is missing, when the loaded value is
        /// null, or when reading throws.
        /// </summary>
        private bool Load()
        {
            try
            {
                if (File.Exists(Def.Config.Backup) == false)
                {
                    MessageBox.Show("Config.Backup.json file not found.", Name);
                    return false;
                }

                InfoList.Clear();
                InfoList = JsonHelper.Load<ObservableCollection<BackupInfo>>(Def.Config.Backup);
                if (InfoList == null)
                {
                    MessageBox.Show("Config.Backup.json loading failed", Name);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Name);
                return false;
            }
        }

        /// <summary>
        /// Builds the tar command for one source but does not run it; the command comes back
        /// through cmd. The archive goes into a subfolder of outputFolder named after the source's
        /// last path segment, with a local-time stamp. For example, source C:\work\proj and output
        /// D:\bak give D:\bak\proj\proj_&lt;yyyyMMdd&gt;_&lt;HHmmss&gt;.tar.gz. CreateDirectory
        /// does nothing if the folder already exists.
        /// </summary>
        private bool MakeSubFolderForCompress(string sourceFolder, string outputFolder, ref string cmd)
        {
            try
            {
                DateTime now = DateTime.Now;
                string date = $"{now.Year:0000}{now.Month:00}{now.Day:00}";
                string time = $"{now.Hour:00}{now.Minute:00}{now.Second:00}";

                string folderName = IOPath.GetFileName(sourceFolder);

                Directory.CreateDirectory(outputFolder);

                string subOutputFolder = outputFolder + "\\" + folderName;
                Directory.CreateDirectory(subOutputFolder);

                string outputFile = subOutputFolder + "\\" + folderName + "_" + date + "_" + time + ".tar.gz";
                cmd = $"tar -czvf \"{outputFile}\" \"{sourceFolder}\"";
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Name);
                return false;
            }
        }

        /// <summary>
        /// Checks the target and every enabled source first, so a missing folder stops the run
        /// before any archive is written. It then runs one tar command per enabled entry, in list
        /// order. backupNumber counts the commands issued, because the result of ExecuteCommand is
        /// not checked. The finally block clears IsBusy, including after the early returns.
        /// </summary>
        private void Backup()
        {
            try
            {
                _mvm.IsBusy = true;

                if (Directory.Exists(BackupFolderPath) == false)
                {
                    MessageBox.Show($"Backup folder not found: {BackupFolderPath}", Name);
                    return;
                }

                foreach (var folder in InfoList)
                {
                    if (folder.Use && Directory.Exists(folder.Path) == false)
                    {
                        MessageBox.Show($"Source folder not found: {folder.Path}", Name);
                        return;
                    }
                }

                int backupNumber = 0;
                StringBuilder strb = new StringBuilder();
                strb.AppendLine("[Source Folder]");

                foreach (var info in InfoList)
                {
                    if (info.Use)
                    {
                        ++backupNumber;
                        string cmd = string.Empty;
                        if (MakeSubFolderForCompress(info.Path, BackupFolderPath, ref cmd) == false)
                        {
                            MessageBox.Show("Sub folder creation failed.", Name);
                            return;
                        }

                        CmdHelper.ExecuteCommand(cmd, false);
                        strb.AppendLine(info.Path);
                    }
                }

                strb.AppendLine("\n[Result]");
                strb.AppendLine($"{backupNumber} backup file(s) created.");
                MessageBox.Show(strb.ToString(), Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Name);
            }
            finally
            {
                _mvm.IsBusy = false;
            }
        }

        /// <summary>
        /// Extracts each dropped archive next to itself, into a folder named after the file. That
        /// folder is created before tar runs, because tar's -C option needs a directory that
        /// exists. A path whose steps throw is skipped without a message and is not counted in num.
        /// </summary>
        public void HandleFileDrop(string[] files)
        {
            _mvm.IsBusy = true;
            StringBuilder strb = new StringBuilder();
            int num = 0;
            foreach (var path in files)
            {
                try
                {
                    Console.WriteLine(path);
                    // Two passes remove .gz and then .tar, so D:\bak\proj\proj_x.tar.gz turns into
                    // proj_x.tar, then proj_x, and finally the folder D:\bak\proj\proj_x.
                    string folderName = IOPath.GetFileNameWithoutExtension(path);
                    folderName = IOPath.GetFileNameWithoutExtension(folderName);
                    folderName = IOPath.GetDirectoryName(path) + "\\" + folderName;
                    string cmd = $"tar -xvzf \"{path}\" -C \"{folderName}\"";
                    Directory.CreateDirectory(folderName);
                    CmdHelper.ExecuteCommand(cmd, false);
                    strb.AppendLine(path);
                    num++;
                }
                catch { }
            }

            strb.AppendLine("\n[Result]");
            strb.AppendLine($"{num} file(s) have been extracted.");
            MessageBox.Show(strb.ToString(), Name);
            _mvm.IsBusy = false;
        }
    }
}
