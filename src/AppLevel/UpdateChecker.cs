/*
 * Checks a web page for a newer release of the running application and tells the user the result.
 * BeginChecking starts an asynchronous download of the update page. The completion handler pulls
 * the latest version and its alpha/beta marker out of that page and turns both version strings
 * into integers. CheckVersions then offers to open the download link or, unless the caller asked
 * to hide it, reports that the app is current. The hide flag is stored by BeginChecking and read
 * only later, when the download completes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ScreenSharp.MiscClasses;

namespace ScreenSharp.AppLevel
{
    internal class UpdateChecker
    {
        private const string _downloadErrorMsg = "Could not retrieve data from update page!\nYou can check manually on developers site";
        private const string _newVersionMsg = "A newer version is available, click OK to download.";
        private const string _betaDownloadMsg = "\n\nNote: The version you are downloading is in beta and may have a few bugs.";
        private const string _alphaDownloadMsg = "\n\nNote: The version you are downloading is in alpha and may be a bit unstable.";
        private const string _upToDateMsg = "Your version of {0} is up to date!";
        private const string _downloadLinkErrorMsg = "Could not navigate to download location";
        private const string _scanErrorMsg = "Unable to find valid update info, sorry for the inconvenience!";
        /// <summary>
        /// Opened through the system's default handler once the user accepts an update offer.
        /// </summary>
        private readonly string _downloadLink;
        /// <summary>
        /// Address of the page whose text is scanned for the version marker.
        /// </summary>
        private readonly string _updatePage;
        /// <summary>
        /// Set on each BeginChecking call so the later completion handler knows whether to show the
        /// up-to-date message.
        /// </summary>
        private bool _hideNoUpdateMessage;

        public UpdateChecker(string downloadLink, string updatePage)
        {
            _downloadLink = downloadLink;
            _updatePage = updatePage;
        }

        public void BeginChecking(bool hideNoUpdateMessage)
        {
            _hideNoUpdateMessage = hideNoUpdateMessage;
            // Shows a busy cursor while the request is being started.
            Cursor.Current = Cursors.WaitCursor;

            using (var webClient = new WebClient())
            {
                // The handler must be attached before the download starts, or the result is never
                // processed.
                webClient.DownloadStringCompleted += webClient_DownloadStringCompleted;

                try
                {
                    webClient.DownloadStringAsync(new Uri(_updatePage));
                }
                catch (Exception error)
                {
                    Misc.ShowError(error.Message);
                }
            }
        }

        private void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Error is tested first so Result is not read from a failed download; a null or empty
            // page is treated as a failure too.
            if (e.Error != null || string.IsNullOrEmpty(e.Result))
            {
                Misc.ShowError(_downloadErrorMsg);

                return;
            }

            // use regex to find data
            var pattern = Application.ProductName + "=\\[ver\\](?<version>\\d\\.\\d\\.\\d\\.\\d)(?<status>|a|b)\\[ver\\]";
            var match = Regex.Match(e.Result, pattern, RegexOptions.IgnoreCase);
            string strLatestVersion = match.Groups["version"].Value;
            string strAsciiStatus = match.Groups["status"].Value;
            // A space stands for a release with no alpha or beta marker.
            char versionStatus = ' ';

            if (strAsciiStatus.Length > 0)
                versionStatus = strAsciiStatus[0];

            // An empty version group means the marker was not found.
            if (strLatestVersion.Length.Equals(0))
            {
                Misc.ShowError(_scanErrorMsg);

                return;
            }

            int appVersion = VersionToInt(Application.ProductVersion);
            int latestVersion = VersionToInt(strLatestVersion);

            // Zero means the extracted version could not be parsed.
            if (latestVersion.Equals(0))
            {
                Misc.ShowError(_scanErrorMsg);

                return;
            }

            CheckVersions(appVersion, latestVersion, versionStatus);
        }

        private void CheckVersions(int appVersion, int latestVersion, char status)
        {
            // first check whether an update is available
            if (appVersion < latestVersion)
            {
                var msg = _newVersionMsg;

                // add message for beta or alpha versions
                if (status == 'b') msg += "\n\n" + _betaDownloadMsg;
                else if (status == 'a') msg += "\n\n" + _alphaDownloadMsg;

                DialogResult result = MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                // go to download location if need be
                if (result == DialogResult.OK)
                    GoToDownloadLocation();
            }
            else if (_hideNoUpdateMessage == false)
            {
                // The {0} placeholder is filled with the product name.
                var msg = string.Format(_upToDateMsg, Application.ProductName);

                MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void GoToDownloadLocation()
        {
            try
            {
                // The link is opened with the default handler.
                SharpPathing.OpenDocument(_downloadLink);
            }
            catch (Win32Exception)
            {
                Misc.ShowError(_downloadLinkErrorMsg);
            }
        }

        private static int VersionToInt(string version)
        {
            version = version.Replace(".", string.Empty);

            int intVersion;
            int.TryParse(version, out intVersion);

            return intVersion;
        }
    }
}
