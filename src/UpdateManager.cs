using System;
using System.IO;
using System.Net;
using IxlaTra.Common;

namespace IxlaTra.Updater
{
    /// <summary>
    /// UpdatesFound is first: it is the state while the server is asked.
    /// </summary>
    public enum UpdateState { UpdatesFound, ConfirmationPending, Downloading, Completed, Failed, NoInternet, UpToDate }

    /// <summary>
    /// Downloads the content files listed in the server's manifest.txt into the content folder.
    /// </summary>
    public class UpdateManager : Singleton<UpdateManager>
    {
        private WebClient client;
        private string manifest;

        public UpdateState UpdateState { get; private set; }
        public double CurrentProgress { get; private set; }
        public double MaxProgress { get; private set; } = 1;

        /// <summary>
        /// Copy of the manifest kept by the last completed update.
        /// </summary>
        private static string ManifestPath => Path.Combine(PathHelper.ContentPath, "manifest.txt");

        private string[] ManifestFiles => manifest.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        public async void CheckForUpdates(string serverUrl)
        {
            client = new WebClient { BaseAddress = serverUrl };
            try
            {
                manifest = await client.DownloadStringTaskAsync("manifest.txt");
            }
            catch (WebException)
            {
                UpdateState = UpdateState.NoInternet;
                return;
            }
            if (File.Exists(ManifestPath) && File.ReadAllText(ManifestPath) == manifest)
            {
                UpdateState = UpdateState.UpToDate;
                return;
            }
            MaxProgress = ManifestFiles.Length;
            UpdateState = UpdateState.ConfirmationPending;
        }

        public async void TriggerUpdate()
        {
            UpdateState = UpdateState.Downloading;
            // No exception may escape an async void: any failure ends the update as Failed.
            try
            {
                Directory.CreateDirectory(PathHelper.ContentPath);
                foreach (var file in ManifestFiles)
                {
                    await client.DownloadFileTaskAsync(file, Path.Combine(PathHelper.ContentPath, file));
                    CurrentProgress++;
                }
                File.WriteAllText(ManifestPath, manifest);
                UpdateState = UpdateState.Completed;
            }
            catch (Exception)
            {
                UpdateState = UpdateState.Failed;
            }
        }
    }
}
