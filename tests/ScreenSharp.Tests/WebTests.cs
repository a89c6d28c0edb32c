/*
 * Runs the Imgur uploader, the preview's express upload, the uploader tool and the update checker
 * against a local Python server. xUnit creates a new instance for each test, so every test gets
 * its own server, upload folder and message-box watcher, which Dispose stops. Web requests reach
 * the server through the default proxy, and completions are awaited by pumping the message loop.
 * Failure tests kill the server first and then count the recorded error boxes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using ScreenSharp.AppLevel;
using ScreenSharp.Forms;
using ScreenSharp.ImgurAutoUploader;
using Xunit;

namespace ScreenSharp.Tests
{
    /// <summary>
    /// The upload and the update check against the stand-in server (stubs/web/server.py), which
    /// each test starts on a free port of this machine and reaches through the web proxy setting.
    /// </summary>
    public class WebTests : IDisposable
    {
        /// <summary>
        /// The server stores uploads here, and its certificate file is read from here too.
        /// </summary>
        readonly string _images = TestHelpers.NewFolder();
        readonly Process _server;
        readonly TestHelpers.MessageBoxWatcher _boxes = new TestHelpers.MessageBoxWatcher();

        public WebTests()
        {
            // Completions come back through the message loop, as they do in the program; a modal
            // loop of an earlier test may have taken the loop's context away.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            int port;
            _server = TestHelpers.StartWebStandIn(_images, out port);
            // Every request that uses the default proxy goes to the local server, https included,
            // whatever host it names.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The stand-in answers https with a certificate of its own, made in its folder; only
            // that one is trusted besides those the machine trusts.
            ServicePointManager.ServerCertificateValidationCallback = (s, certificate, chain, errors) =>
                errors == System.Net.Security.SslPolicyErrors.None ||
                certificate.GetCertHashString() == new System.Security.Cryptography.X509Certificates.X509Certificate(Path.Combine(_images, "api.imgur.com.pem")).GetCertHashString();
        }

        public void Dispose()
        {
            // Reset so that the certificate rule does not outlive this test; the server may
            // already be dead if a test killed it.
            ServicePointManager.ServerCertificateValidationCallback = null;
            if (!_server.HasExited) _server.Kill();
            _boxes.Dispose();
        }

        static Bitmap Red()
        {
            var bitmap = new Bitmap(30, 20);
            using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.Red);
            return bitmap;
        }

        /// <summary>
        /// Posts a 30 by 20 red bitmap and pumps for up to ten seconds until UploadComplete has
        /// run, failing the test otherwise.
        /// </summary>
        UploadCompleteEventArgs Upload()
        {
            UploadCompleteEventArgs result = null;
            var uploader = new ImgurUploader("key");
            uploader.UploadComplete += (s, e) => result = e;
            uploader.PostToImgur(Red(), "", "caption");
            Assert.True(TestHelpers.Pump(10000, () => result != null));
            return result;
        }

        [Fact]
        public void UploadedImageIsServedByItsLinkAndRemovedByItsDeletePage()
        {
            var links = Upload();
            Assert.False(links.NoData);
            Assert.StartsWith("https://", links.ImageLink);
            // Exactly one PNG must be stored, with the size and color that were sent.
            string stored = Directory.GetFiles(_images, "*.png").Single();
            using (var image = new Bitmap(stored))
            {
                Assert.Equal(new Size(30, 20), image.Size);
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(5, 5).ToArgb());
            }

            using (var client = new WebClient())
            {
                // The image link serves the stored bytes, and fetching the delete page removes the
                // file.
                Assert.Equal(File.ReadAllBytes(stored), client.DownloadData(links.ImageLink));
                client.DownloadString(links.DeletePage);
            }
            Assert.False(File.Exists(stored));
        }

        [Fact]
        public void FailedUploadReportsNoDataAndTheError()
        {
            // With the server gone and waited for, the upload completes with NoData and exactly
            // one error box.
            _server.Kill();
            _server.WaitForExit();
            Assert.True(Upload().NoData);
            Assert.True(TestHelpers.Pump(2000, () => _boxes.Messages.Count == 1));
        }

        [Fact]
        public void UploadAnswerGivesTheThreeLinksAndAnEmptyOneGivesNoData()
        {
            // The three links are read from original, imgur_page and delete_page; an answer built
            // without a document reports NoData.
            var answer = XDocument.Parse("<upload><links><original>http://i/a.png</original><imgur_page>http://i/a</imgur_page><delete_page>http://i/delete/a</delete_page></links></upload>");
            var links = new UploadCompleteEventArgs(answer);
            Assert.Equal("http://i/a.png", links.ImageLink);
            Assert.Equal("http://i/a", links.ImgurPage);
            Assert.Equal("http://i/delete/a", links.DeletePage);
            Assert.False(links.NoData);
            Assert.True(new UploadCompleteEventArgs().NoData);
        }

        [Fact]
        public void ExpressUploadCopiesTheLinkAndClosesThePreview()
        {
            // Not in a using block because a successful express upload disposes the preview
            // itself, which the pump waits for.
            var preview = new SaveImageForm(Red());
            preview.Show();
            TestHelpers.Call(preview, "btnExpressUpload_Click", null, EventArgs.Empty);
            Assert.True(TestHelpers.Pump(10000, () => preview.IsDisposed));

            // The clipboard link must end with the stored file's name.
            string link = TestHelpers.ClipboardText();
            Assert.EndsWith(Path.GetFileName(Directory.GetFiles(_images, "*.png").Single()), link);
        }

        [Fact]
        public void FailedExpressUploadShowsTheErrorAndEnablesTheButtonAgain()
        {
            _server.Kill();
            _server.WaitForExit();
            using (var preview = new SaveImageForm(Red()))
            {
                preview.Show();
                var button = TestHelpers.Field<Control>(preview, "btnExpressUpload");
                TestHelpers.Call(preview, "btnExpressUpload_Click", null, EventArgs.Empty);
                // Waits for the single error box and for the button to be enabled again; the
                // preview must stay open.
                Assert.True(TestHelpers.Pump(10000, () => _boxes.Messages.Count == 1 && button.Enabled));
                Assert.False(preview.IsDisposed);
            }
        }

        [Fact]
        public void UploaderToolShowsTheLinksOfTheUpload()
        {
            using (var form = new ImgUrUploadForm(Red()))
            {
                form.Show();
                var output = TestHelpers.Field<ImgUrOutput>(form, "imgUrOutput");
                // The output control becomes visible once the links arrive.
                TestHelpers.Call(form, "Upload");
                Assert.True(TestHelpers.Pump(10000, () => output.Visible));
                Assert.EndsWith(".png", output.DirectLink);
                Assert.Contains("/delete/", output.DeletePage);
                Assert.StartsWith("https://", output.ImgUrPage);
            }
        }

        /// <summary>
        /// Writes the page to a file and checks it through a file URI, while null leaves the file
        /// absent. It then pumps up to three seconds for a box and returns the only message, or
        /// null if none appears.
        /// </summary>
        string CheckPage(string page)
        {
            string file = Path.Combine(TestHelpers.NewFolder(), "version.txt");
            if (page != null) File.WriteAllText(file, page);
            _boxes.Messages.Clear();
            new UpdateChecker("http://127.0.0.1:9/download", new Uri(file).AbsoluteUri).BeginChecking(true);
            TestHelpers.Pump(3000, () => _boxes.Messages.Count > 0);
            return _boxes.Messages.SingleOrDefault();
        }

        [Fact]
        public void UpdateCheckTellsOfANewerVersionOrOfAnUnreadablePage()
        {
            Assert.StartsWith("A newer version is available", CheckPage(Application.ProductName + "=[ver]9.9.9.9[ver]"));
            Assert.StartsWith("A newer version is available", CheckPage("x " + Application.ProductName + "=[ver]9.9.9.9b[ver] y"));
            Assert.StartsWith("Unable to find valid update info", CheckPage("nothing here"));
            Assert.StartsWith("Could not retrieve data from update page", CheckPage(null));
        }
    }
}
