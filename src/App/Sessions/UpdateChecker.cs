using System;

using Engine;

using App.Toolkit;
using Core;

using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Sessions
{
    public static class UpdateChecker
    {
        public static float
            PulseValue;

        public enum UpdateEdition
        {
            Unset = 0,
            Basic = 1,
            Standard = 2,
            Advanced = 3,
            Pro = 4,
            Premium = 5,
            Team = 6,
            Business = 7,
            Enterprise = 8,
            Trial = 9,
            Beta = 10,
            Nightly = 11,
            Preview = 12,
            Canary = 13,
            Legacy = 14,
            Archive = 15,
            Custom = 16,
            Portable = 17,
            Server = 18,
            Lite = 19,
            Other = 99,
        }

        public delegate void ProgressCallback(int p0, long p1, long? p2);
        public delegate void DownloadCallback(bool p0, string p1);

        public enum UpdateMode
        {
            Unset = -1,
            None = 0,
            Silent = 1,
            Interactive = 2,
            Forced = 3,
            Deferred = 4,
            Scheduled = 5,
            Manual = 6,
            Background = 7,
            Retry = 8,
            Rollback = 9,
            Repair = 10,
            Verify = 11,
            Cancel = 12,
        }

        public class UpdateInfo
        {
            public bool IsAvailable;
            public bool UpdateAvailable => IsAvailable;
            public string ResponseText;

            public string DirectUrl;
            public string ExtraArgs;
            public string TargetName;
        }

        private static UpdateEdition currentEdition = UpdateEdition.Unset;
        private static UpdateMode currentMode = UpdateMode.Unset;
        private static string platformName = StringTable.Text29();
        private static string packageName = StringTable.Text29();
        private static string modeName = StringTable.Text29();
        private static string downloadUrl = StringTable.Text29();
        private static string requestQuery = StringTable.Text29();

        public static bool IsSupported()
        {
            return true;
        }

        public static bool TryCheckVersion(UpdateEdition edition, float version, UpdateMode mode, out UpdateInfo info)
        {
            info = new UpdateInfo();

            if (!PrepareRequest(edition, version, mode))
            {
                return false;
            }

            string response, error;
            if (!QueryServer(requestQuery, false, out response, out error))
            {
                return false;
            }

            if (StringUtil.A(response))
            {
                return false;
            }

            if (!response.Contains(StringTable.Text504()))
            {
                return true;
            }

            info.IsAvailable = true;
            info.ResponseText = response;
            if (StringUtil.A(downloadUrl, StringTable.Text505()))
            {
                info.ExtraArgs = StringTable.Text506();

                info.ExtraArgs += StringTable.Text507();
                info.ExtraArgs += StringTable.Text508();
                info.ExtraArgs += StringTable.Text509();

                info.TargetName = GetTargetName(edition);
            }
            else if (StringUtil.a(downloadUrl))
            {
                info.DirectUrl = downloadUrl;
            }

            return true;
        }

        private static string GetTargetName(UpdateEdition edition)
        {
            switch (edition)
            {
                case UpdateEdition.Standard: return StringTable.Text510();
                case UpdateEdition.Team: return StringTable.Text511();
                case UpdateEdition.Pro: return StringTable.Text512();
                case UpdateEdition.Business: return StringTable.Text513();
                case UpdateEdition.Nightly: return StringTable.Text514();
                case UpdateEdition.Canary: return StringTable.Text515();
                default:
                    {
                        Log.e(StringTable.Text516() + edition.ToString());
                        return null;
                    }
            }
        }

        public static void ShowVersionStatus(Widget label, float version, UpdateInfo info)
        {
            if (label == null)
            {
                Log.B(null);
                return;
            }

            if (info != null && info.IsAvailable)
            {
                label.B(StringTable.Text517() + CursorTools.A(version) + StringTable.Text518());
            }
            else
            {
                label.B(string.Format(StringTable.Text519(), LanguageManager.GetPhraseOrDefaultAlias(StringTable.Text520(), StringTable.Text521(), false), CursorTools.A(version), LanguageManager.GetPhraseOrDefaultAlias(StringTable.Text522(), StringTable.Text523(), false)?.A()?.ToLower()));
            }
        }

        public static void AnimateIndicator(DeviceProfile device, Widget label, UpdateInfo info)
        {
            if (device == null || label == null)
            {
                Log.B(null);
                return;
            }

            if (info == null || !info.IsAvailable)
            {
                return;
            }

            float pulse = CursorTools.A(ref PulseValue, device.NY * 2f);
            label.j(0.7f + 0.3f * pulse);
        }

        private static int progressLabelId = -1;
        private static FormHost progressForm = null;
        private static string fileName = null;
        private static bool hasExplicitUrl = false;

        public static void ShowUpdatePrompt(DeviceProfile device, GuiManager gui, UpdateInfo info)
        {
            if (device == null || info == null || gui == null)
            {
                Log.B(null);
                return;
            }

            if (info.ResponseText == null || !info.IsAvailable)
            {
                Log.c(null);
                return;
            }

            if (!gui.O() || gui.ah())
            {
                Log.e(StringTable.Text524());
                return;
            }

            promptDevice = device;
            promptGui = gui;
            pendingInfo = info;

            string message = info.ResponseText.Replace(StringTable.Text525(), StringTable.Text2());

            bool hasButtons = false;
            bool bothButtons = false;

            if (StringUtil.a(info.TargetName) && StringUtil.a(info.DirectUrl))
            {
                gui.a(StringTable.Text526(), StringTable.Text527(), StringTable.Text528());

                hasButtons = true;
                bothButtons = true;
            }
            else if (StringUtil.a(info.TargetName))
            {
                gui.A(StringTable.Text526(), StringTable.Text528());

                hasButtons = true;
            }
            else if (StringUtil.a(info.DirectUrl))
            {
                gui.A(StringTable.Text527(), StringTable.Text528());

                hasButtons = true;
            }

            gui.A(StringTable.Text529(), info.ExtraArgs, message, StringTable.Text530(), 550f, 200f, 1, (sbyte)(hasButtons ? 1 : 0), bothButtons, OnPromptResult);

            gui.af()?.i(0.5f);
        }

        private static UpdateInfo pendingInfo;

        public static void OnPromptResult(GuiManager.PromptResult result)
        {
            if (pendingInfo == null)
            {
                Log.c(null);
                return;
            }

            if (result == GuiManager.PromptResult.Cancel)
            {
                return;
            }

            if (StringUtil.a(pendingInfo.TargetName) && StringUtil.a(pendingInfo.DirectUrl))
            {
                if (result == GuiManager.PromptResult.Confirm)
                {
                    RunInstaller(pendingInfo.TargetName);
                }
                else
                {
                    OpenDirectUrl(pendingInfo.DirectUrl);
                }
            }
            else if (StringUtil.a(pendingInfo.TargetName))
            {
                RunInstaller(pendingInfo.TargetName);
            }
            else if (StringUtil.a(pendingInfo.DirectUrl))
            {
                OpenDirectUrl(pendingInfo.DirectUrl);
            }
        }

        private static void OpenDirectUrl(string url)
        {
            if (promptDevice == null)
            {
                Log.c(null);
                return;
            }

            if (StringUtil.A(url))
            {
                Log.B(null);
                return;
            }

            CursorTools.A(promptDevice, CursorTools.LogLevel.avm, null, StringTable.Text531(), () =>
            {
                CheckVersion(null, true);
            });
        }

        private static void RunInstaller(string target)
        {
            if (promptDevice == null || promptGui == null)
            {
                Log.c(null);
                return;
            }

            if (StringUtil.A(target))
            {
                Log.B(null);
                return;
            }

            Installer.a(promptDevice, promptGui, null, target, Installer.InstallMode.aKr, Installer.InstallOption.aKt);
        }

        private static DeviceProfile promptDevice;
        private static GuiManager promptGui;

        public static bool CheckVersion(string url, bool interactive = true)
        {
            if (url != null)
            {
                downloadUrl = url;
                hasExplicitUrl = true;
            }
            else
            {
                hasExplicitUrl = false;
            }

            fileName = PathUtil.c(downloadUrl);
            downloadState = 0;

            if (StringUtil.A(fileName) || fileName.StartsWith(StringTable.Text532()))
            {
                if (interactive)
                {
                    CursorTools.A(CursorTools.LogLevel.avn, null, StringTable.Text533(), null);
                }

                Log.e(StringTable.Text534());

                return false;
            }

            if (interactive)
            {
                if (progressForm != null)
                {
                    Log.A(null);
                    progressForm.Dispose();
                    progressForm = null;
                }

                progressForm = new FormHost();
                FormHost.FormOptions options = new FormHost.FormOptions()
                {
                    Bounds = new IDimension(0, 0, 450, 90),
                    Title = StringTable.Text535()
                };
                progressForm.Show(options);

                progressLabelId = progressForm.AddControl(FormHost.ControlKind.Label, new IDimension(10, 22, options.Bounds.W - 120, 20), StringTable.Text535());
                progressForm.SetTextAlignment(progressLabelId, FormHost.TextAlignment.Left);

                IDimension buttonBounds = new IDimension(options.Bounds.W - 90, 20, 80, 20);
                progressForm.SetTextAlignment(progressForm.AddButton(ref buttonBounds, StringTable.Text536(), CancelDownload), FormHost.TextAlignment.Center);
                progressForm.ShowDialog(0.1, PollDownload);

                progressForm.Dispose();
                progressLabelId = -1;
            }
            else
            {
                if (progressForm != null)
                {
                    progressForm.Dispose();
                    progressForm = null;
                }

                bool pending = true;
                DateTime deadline = DateTime.Now.AddMinutes(1);
                while (DateTime.Now < deadline && pending)
                {
                    pending = PollDownload();
                    CursorTools.A(0.1);
                }
            }

            if (downloadState == 10)
            {
                if (interactive)
                {
                    CursorTools.A(CursorTools.LogLevel.avm, StringTable.Text537(), resultMessage, OpenDownloadedFile);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (errorMessage == null)
                {
                    errorMessage = StringTable.Text538();
                }

                if (interactive)
                {
                    CursorTools.A(CursorTools.LogLevel.avN, StringTable.Text527(), errorMessage, null);
                }
                else
                {
                    Log.e(StringTable.Text538());
                    return false;
                }
            }

            return true;
        }

        private static int downloadState = 0;
        private static string resultMessage = null;
        private static string errorMessage = null;
        private static string tempDownloadPath = null;
        private static string downloadedFilePath = null;

        private static bool PollDownload()
        {
            if (downloadState == 0)
            {
                downloadState = 1;

                resultMessage = null;
                errorMessage = null;

                if (!StartDownload(delegate (int percent, long received, long? total)
                    {
                        string progressText;
                        if (percent > 0 || total.HasValue)
                        {
                            progressText = percent.ToString() + StringTable.Text1069();
                        }
                        else
                        {
                            progressText = CursorTools.A(received, 1);
                        }

                        if (progressForm != null && progressForm.IsShowing() && progressLabelId >= 0)
                        {
                            string text;
                            if (fileName != null)
                            {
                                text = StringTable.Text4491() + GetPackageName(hasExplicitUrl) + StringTable.Text27() + progressText + StringTable.Text4492();
                            }
                            else
                            {
                                text = StringTable.Text4493() + progressText + StringTable.Text4492();
                            }

                            progressForm.SetText(progressLabelId, text);
                        }
                    }, delegate (bool success, string message)
                    {
                        if (success)
                        {
                            downloadState = 10;
                            resultMessage = message;
                        }
                        else
                        {
                            errorMessage = message;

                            if (StringUtil.a(tempDownloadPath) && StorageFile.FileExists(tempDownloadPath, false))
                            {
                                StorageFile.DeleteFile(tempDownloadPath, true);
                            }
                            downloadState = 3;
                        }
                    }))
                {
                    if (progressForm != null)
                    {
                        CursorTools.A(CursorTools.LogLevel.avn, null, StringTable.Text539(), null);
                    }

                    downloadState = 4;

                    return false;
                }

                downloadState = 2;

                return true;
            }

            if (downloadState == 1)
            {
                return true;
            }

            if (downloadState == 2)
            {
                return true;
            }

            return false;
        }

        private static void OpenDownloadedFile()
        {
            if (StorageFile.FileExists(downloadedFilePath, false))
            {
                CursorTools.a(downloadedFilePath);
            }
        }

        public static bool PrepareRequest(UpdateEdition edition, float version, UpdateMode mode)
        {
            platformName = StringTable.Text540();

            switch (edition)
            {
                case UpdateEdition.Basic:
                    packageName = StringTable.Text541();
                    break;
                case UpdateEdition.Standard:
                    packageName = StringTable.Text542();
                    break;
                case UpdateEdition.Advanced:
                    packageName = StringTable.Text543();
                    break;
                case UpdateEdition.Pro:
                    packageName = StringTable.Text544();
                    break;
                case UpdateEdition.Premium:
                    packageName = StringTable.Text545();
                    break;
                case UpdateEdition.Team:
                    packageName = StringTable.Text546();
                    break;
                case UpdateEdition.Business:
                    packageName = StringTable.Text547();
                    break;
                case UpdateEdition.Enterprise:
                    packageName = StringTable.Text548();
                    break;
                case UpdateEdition.Lite:
                    packageName = StringTable.Text549();
                    break;
                case UpdateEdition.Trial:
                    packageName = StringTable.Text550();
                    break;
                case UpdateEdition.Beta:
                    packageName = StringTable.Text551();
                    break;
                case UpdateEdition.Nightly:
                    packageName = StringTable.Text552();
                    break;
                case UpdateEdition.Preview:
                    packageName = StringTable.Text553();
                    break;
                case UpdateEdition.Canary:
                    packageName = StringTable.Text554();
                    break;
                case UpdateEdition.Legacy:
                    packageName = StringTable.Text555();
                    break;
                case UpdateEdition.Custom:
                    packageName = StringTable.Text556();
                    break;
                default:
                    Log.e(StringTable.Text557() + edition.ToString());
                    return false;
            }

            currentEdition = edition;
            currentMode = mode;

            if (mode == UpdateMode.None)
            {
                modeName = StringTable.Text558();
            }
            else if (mode == UpdateMode.Interactive)
            {
                modeName = StringTable.Text559();
            }
            else if (mode == UpdateMode.Forced)
            {
                modeName = StringTable.Text560();
            }
            else
            {
                modeName = StringTable.Text561();
            }

            requestQuery = StringTable.Text562() + platformName + StringTable.Text563() + packageName + StringTable.Text564() + modeName + StringTable.Text565() + version.ToString(StringTable.Text566());

            return true;
        }

        private static string GetPackageName(bool forceSilent)
        {
            switch (currentEdition)
            {
                case UpdateEdition.Basic:
                    return StringTable.Text567();
                case UpdateEdition.Standard:
                    return StringTable.Text568();
                case UpdateEdition.Advanced:
                    return StringTable.Text569();
                case UpdateEdition.Pro:
                    return StringTable.Text570();
                case UpdateEdition.Premium:
                    return StringTable.Text545();
                case UpdateEdition.Team:
                    return StringTable.Text546();
                case UpdateEdition.Business:
                    return StringTable.Text571();
                case UpdateEdition.Enterprise:
                    return StringTable.Text548();
                case UpdateEdition.Lite:
                    return StringTable.Text572();
                case UpdateEdition.Trial:
                    return StringTable.Text573();
                case UpdateEdition.Beta:
                    return StringTable.Text574();
                case UpdateEdition.Nightly:
                    if (currentMode == UpdateMode.Silent | forceSilent)
                    {
                        return StringTable.Text575();
                    }
                    else if (currentMode == UpdateMode.Interactive)
                    {
                        return StringTable.Text576();
                    }
                    else if (currentMode == UpdateMode.Forced)
                    {
                        return StringTable.Text577();
                    }
                    return StringTable.Text578();
                case UpdateEdition.Preview:
                    return StringTable.Text579();
                case UpdateEdition.Canary:
                    if (currentMode == UpdateMode.Silent | forceSilent)
                    {
                        return StringTable.Text580();
                    }
                    return StringTable.Text581();
                case UpdateEdition.Legacy:
                    return StringTable.Text582();
                case UpdateEdition.Custom:
                    return StringTable.Text583();
                default:
                    Log.e(StringTable.Text584());
                    return null;
            }
        }

        private static bool QueryServer(string url, bool skipParse, out string response, out string error)
        {
            error = null;
            downloadUrl = null;

            response = TaskRunner.A<string>(() => Downloader.A(url, 10d));

            if (skipParse)
            {
                return true;
            }

            if (StringUtil.A(response) || (response.Length >= 2 && response[0] == ' ' && response[1] == 'X'))
            {
                Log.e(StringTable.Text585() + response);
                error = StringTable.Text586();
                return false;
            }

            int start = response.IndexOf(StringTable.Text587());

            if (start >= 0)
            {
                int end = response.IndexOf(StringTable.Text174(), start);
                if (end > 0)
                {
                    downloadUrl = response.Substring(start + 5, end - start - 5);

                    if (StringUtil.a(downloadUrl) && downloadUrl.Length > 256)
                    {
                        Log.e(StringTable.Text588());
                        downloadUrl = null;
                    }
                }

                response = response.Substring(0, start);
            }

            return true;
        }

        private static void CancelDownload()
        {
            errorMessage = StringTable.Text589();

            if (progressForm != null)
            {
                progressForm.Close2();
            }
        }

        private static bool StartDownload(ProgressCallback onProgress, DownloadCallback onComplete)
        {
            tempDownloadPath = null;
            downloadedFilePath = null;

            if (downloadUrl == null || StringUtil.A(downloadUrl) || downloadUrl.Length >= 256)
            {
                Log.B(null);
                return false;
            }

            string folderName = StringTable.Text590();
            string folder = SystemPaths.GetEnvironmentPath(true);
            if (StringUtil.A(folder))
            {
                folderName = StringTable.Text591();
                folder = SystemPaths.GetDesktopPath(true);
            }
            if (StringUtil.A(folder))
            {
                folderName = StringTable.Text592();
                folder = SystemPaths.GetDocumentsPath(true);
            }
            if (StringUtil.A(folder))
            {
                Log.e(StringTable.Text593());
                return false;
            }

            string tempPath = folder + StringTable.Text594();

            tempDownloadPath = tempPath;

            if (StorageFile.FileExists(tempPath, false))
            {
                StorageFile.DeleteFile(tempPath, true);
            }

            Downloader.A(downloadUrl, tempPath, (int percent, long received, long? total) =>
            {
                onProgress?.Invoke(percent, received, total);
            }, (bool success, string message) =>
            {
                if (!success)
                {
                    StorageFile.DeleteFile(tempPath, true);
                    onComplete?.Invoke(false, message);
                    return;
                }

                if (StringUtil.A(fileName))
                {
                    StorageFile.DeleteFile(tempPath, true);

                    Log.e(StringTable.Text4494() + tempPath + StringTable.Text174());

                    onComplete?.Invoke(false, StringTable.Text4495());
                    return;
                }

                string target = folder + StringTable.Text196() + fileName;

                if (StorageFile.FileExists(target, false))
                {
                    StorageFile.DeleteFile(target, true);
                }

                if (!StorageFile.MoveFile(tempPath, target))
                {
                    StorageFile.DeleteFile(tempPath, true);

                    onComplete?.Invoke(false, StringTable.Text4496());
                    return;
                }

                downloadedFilePath = target;

                string resultText = StringTable.Text4497() + fileName + StringTable.Text4498() + folderName + StringTable.Text4499();

                onComplete?.Invoke(true, resultText);
            }, 512000L, 1800d);

            return true;
        }
    }
}
