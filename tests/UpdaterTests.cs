/*
 * Builds a temporary update server on disk and tests the XML parser, the update checker and the
 * updater form against it. UpdateServerFolder lays out version.xml, the sw folder with a versioned
 * manifest and a firmware binary, plus an app folder that the updater copies into. Checks run
 * asynchronously and are awaited through RunCheck, which captures both the done event and any
 * error message. Updater runs use the -M, -E and -L arguments and either call the private
 * ParseAndUpdateData directly or click the form's button and collect the message boxes shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CyraTro.Core;
using CyraTro.Updater;
using Updater;
using Xunit;

namespace Tests
{
    /// <summary>
    /// An update server laid out as the README says, in a temporary folder reached over file://.
    /// </summary>
    public class UpdateServerFolder : IDisposable
    {
        /// <summary>
        /// A Guid in "N" format gives 32 hex digits, so every instance gets its own folder and
        /// tests can run side by side.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
        public readonly string App;

        public UpdateServerFolder()
        {
            Directory.CreateDirectory(Path.Combine(Root, "sw", "2.1.0.0", "bin"));
            App = Path.Combine(Root, "app");
            Directory.CreateDirectory(App);
            File.WriteAllText(Path.Combine(Root, "version.xml"), "<?xml version=\"1.0\"?>\n<Update Version=\"2.1.0.0\" Directory=\"sw\" />");
            // The firmware binary name carries the lowercase language code, so a check for "EN"
            // finds fw_update.en.binary.
            File.WriteAllBytes(Path.Combine(Root, "sw", "fw_update.en.binary"), new byte[] { 1, 2, 3 });
        }

        public string Url
        {
            get { return new Uri(Root).AbsoluteUri; }
        }

        public void AddFile(string directory, string name, string content, bool goodHash)
        {
            byte[] data = Encoding.UTF8.GetBytes(content);
            File.WriteAllBytes(Path.Combine(Root, "sw", "2.1.0.0") + directory + "/" + name, data);
            // RIPEMD-160 gives 20 bytes, written as 40 uppercase hex digits. With goodHash false
            // the hash is that of an empty array, so it does not match the published content.
            string hash = string.Concat(RIPEMD160.Create().ComputeHash(goodHash ? data : new byte[0]).Select(b => b.ToString("X2")));
            string manifest = Path.Combine(Root, "sw", "2.1.0.0", "manifest.xml");
            // The wrapper tags are stripped and written again around the old entries plus the new
            // one, so entries accumulate in the order added, for example a.txt then b.dll.
            string entries = File.Exists(manifest) ? File.ReadAllText(manifest).Replace("<Manifest>", "").Replace("</Manifest>", "") : "";
            File.WriteAllText(manifest, "<Manifest>" + entries + "<File Name=\"" + name + "\" Hash=\"" + hash + "\" Directory=\"" + directory + "\" /></Manifest>");
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }

    public class UpdaterTests
    {
        [Fact]
        public void XmlParserReadsManifestEntriesAndVersionAttributes()
        {
            using (UpdateServerFolder server = new UpdateServerFolder())
            {
                server.AddFile("", "a.txt", "A", true);
                server.AddFile("/bin", "b.dll", "B", true);
                XmlParser manifest = new XmlParser(File.OpenRead(Path.Combine(server.Root, "sw", "2.1.0.0", "manifest.xml")));
                UpdateObject[] files = manifest.GetIterator().ToArray();
                Assert.Equal(new[] { "a.txt", "b.dll" }, files.Select(f => f.name));
                Assert.Equal("/bin", files[1].directory);
                Assert.Equal(40, files[0].hash.Length);

                XmlParser version = new XmlParser(File.OpenRead(Path.Combine(server.Root, "version.xml")));
                System.Collections.Generic.Dictionary<string, string> entries = version.GetDictonary();
                Assert.Equal("2.1.0.0", entries["Version"]);
                Assert.Equal("sw", entries["Directory"]);
            }
        }

        /// <summary>
        /// Subscribes to both events before start runs, then waits only for the done event; the
        /// error, if any, is returned through the out parameter.
        /// </summary>
        private static UpdaterEventArgs RunCheck(UpdateChecker checker, Action start, out string error)
        {
            UpdaterEventArgs done = null;
            string message = null;
            checker.OnUpdateCheckDone += (s, e) => done = (UpdaterEventArgs)e;
            checker.OnUpdateCheckError += (s, e) => message = ((UpdaterEventArgs)e).Message;
            start();
            Assert.True(Ui.WaitFor(() => done != null));
            error = message;
            return done;
        }

        [Fact]
        public void SoftwareCheckFindsNewerVersionAndManifest()
        {
            using (UpdateServerFolder server = new UpdateServerFolder())
            {
                string error;
                UpdateChecker older = new UpdateChecker(server.Url, "version.xml", new Version(2, 0, 0, 0), true, null);
                UpdaterEventArgs result = RunCheck(older, older.CheckSwNewUpdateAsync, out error);
                Assert.Null(error);
                Assert.True(result.IsNewVersion);
                Assert.Equal("SW", result.UpdateType);
                Assert.Equal(server.Url + "/sw/2.1.0.0/manifest.xml", older.ManifestUpdatePath);

                UpdateChecker same = new UpdateChecker(server.Url, "version.xml", new Version(2, 1, 0, 0), true, null);
                // An installed version equal to the published one is not reported as new.
                Assert.False(RunCheck(same, same.CheckSwNewUpdateAsync, out error).IsNewVersion);
            }
        }

        [Fact]
        public void FirmwareCheckDownloadsBinaryOfTheLanguage()
        {
            using (UpdateServerFolder server = new UpdateServerFolder())
            {
                string error;
                UpdateChecker checker = new UpdateChecker(server.Url, "version.xml", new Version(1, 0), false, null);
                UpdaterEventArgs result = RunCheck(checker, () => checker.CheckFwNewUpdateAsync("EN"), out error);
                Assert.True(result.IsNewVersion);
                Assert.Equal("FW", result.UpdateType);
                // ReadBytes(10) returns only the three bytes available in the binary.
                Assert.Equal(new byte[] { 1, 2, 3 }, checker.GetFwStream().ReadBytes(10));
            }
        }

        [Fact]
        public void UnreachableServerRaisesError()
        {
            string error;
            // Port 1 on the loopback address is used as a server that cannot be reached; the check
            // is still expected to raise its done event, with IsNewVersion false and an error
            // message set.
            UpdateChecker checker = new UpdateChecker("http://127.0.0.1:1", "version.xml", new Version(1, 0), true, null);
            Assert.False(RunCheck(checker, checker.CheckSwNewUpdateAsync, out error).IsNewVersion);
            Assert.NotNull(error);
        }

        private static void ParseAndUpdate(UpdateServerFolder server)
        {
            // -M names the manifest, -E the program whose folder receives the files, and -L the
            // language.
            UpdaterForm form = new UpdaterForm(new[] { "-M{" + server.Url + "/sw/2.1.0.0/manifest.xml}", "-E{" + server.App + "/Sydalix2Conf.exe}", "-L{en}" });
            try
            {
                typeof(UpdaterForm).GetMethod("ParseAndUpdateData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            }
            catch (TargetInvocationException e)
            {
                // The reflection wrapper is removed so that callers and Assert.ThrowsAny see the
                // exception thrown inside ParseAndUpdateData.
                throw e.InnerException;
            }
        }

        [Fact]
        public void UpdaterDownloadsChecksAndCopiesEveryFile()
        {
            using (UpdateServerFolder server = new UpdateServerFolder())
            {
                server.AddFile("", "a.txt", "new A", true);
                server.AddFile("/bin", "b.dll", "new B", true);
                ParseAndUpdate(server);
                Assert.Equal("new A", File.ReadAllText(Path.Combine(server.App, "a.txt")));
                // Files listed under "/bin" are expected in a bin subfolder of the program folder.
                Assert.Equal("new B", File.ReadAllText(Path.Combine(server.App, "bin", "b.dll")));
            }
        }

        [Fact]
        public void UpdaterWithoutLanguageShowsParseErrorAndEnds()
        {
            UpdaterForm form = null;
            // Without -L, exactly one parse-error box is expected and the form is expected to have
            // disposed itself.
            Assert.Equal(new[] { "TAG_UPDATER_PARSE_ERROR" }, Ui.Boxes(() => form = new UpdaterForm(new[] { "-M{http://127.0.0.1:8000/sw/1.2.0.0/manifest.xml}", "-E{Sydalix2Conf.exe}" }), 1));
            Assert.True(form.IsDisposed);
        }

        private static List<string> ContinueUpdate(UpdateServerFolder server)
        {
            UpdaterForm form = new UpdaterForm(new[] { "-M{" + server.Url + "/sw/2.1.0.0/manifest.xml}", "-E{" + server.App + "/Sydalix2Conf.exe}", "-L{en}" });
            // Reading Handle creates the window handle before the button is clicked.
            IntPtr window = form.Handle; // the window exists, as when it is shown
            // Collects up to two message boxes raised while the click runs.
            return Ui.Boxes(() => Ui.Click(Ui.Get<Button>(form, "updaterFormButton1")), 2);
        }

        [Fact]
        public void FailedDownloadOrHashIsNotReportedAsFinishedUpdate()
        {
            using (UpdateServerFolder server = new UpdateServerFolder())
            {
                server.AddFile("", "a.txt", "new A", true);
                // The manifest still lists a.txt, but the file is gone, so its download cannot
                // succeed.
                File.Delete(Path.Combine(server.Root, "sw", "2.1.0.0", "a.txt"));
                Assert.Equal("TAG_UPDATER_UPDATE_FAIL", ContinueUpdate(server)[0]);
            }
            using (UpdateServerFolder server = new UpdateServerFolder())
            {
                server.AddFile("", "a.txt", "damaged A", false);
                server.AddFile("", "b.txt", "new B", true);
                // A hash mismatch on a.txt is expected to give a CRC box followed by the
                // update-fail box.
                Assert.Equal(new[] { "TAG_UPDATER_CRC_FAIL", "TAG_UPDATER_UPDATE_FAIL" }, ContinueUpdate(server).Take(2));
                Assert.False(File.Exists(Path.Combine(server.App, "a.txt")));
                // The bad file is not copied, while the good file listed after it is still copied.
                Assert.Equal("new B", File.ReadAllText(Path.Combine(server.App, "b.txt")));
            }
        }

        [Fact]
        public void UpdaterRefusesPathOutsideProgramFolder()
        {
            using (UpdateServerFolder server = new UpdateServerFolder())
            {
                server.AddFile("", "a.txt", "new A", true);
                // The manifest is replaced by one entry whose directory climbs out of the program
                // folder, toward Root/evil.
                File.WriteAllText(Path.Combine(server.Root, "sw", "2.1.0.0", "manifest.xml"), "<Manifest><File Name=\"x.txt\" Hash=\"00\" Directory=\"/../evil\" /></Manifest>");
                Exception e = Assert.ThrowsAny<Exception>(() => ParseAndUpdate(server));
                Assert.Contains("Invalid file path", e.Message);
                // Besides the error, no evil folder may exist after the attempt.
                Assert.False(Directory.Exists(Path.Combine(server.Root, "evil")));
            }
        }
    }
}
