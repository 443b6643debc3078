/*
 * Checks a remote XML file for a newer software or firmware version and reports the result through
 * events. The constructor's updateSw flag picks the mode: software mode compares versions and
 * builds a manifest path, and firmware mode also downloads a language-specific firmware binary
 * into memory. Each check runs on a BackgroundWorker whose DoWork sets shared fields, and its
 * completion handler then raises OnUpdateCheckDone. Callers should read IsNewVersion,
 * ManifestUpdatePath or the firmware stream only after that event, and call ShowDialog only after
 * a software check has set the update version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.IO;
using System.Windows.Forms;
using CyraTro.Forms;
using Updater;

namespace CyraTro.Updater
{
    public class UpdateChecker
    {
        string m_serverPath;
        string m_serverFile;
        string m_manifestUpdatePath;
        bool m_updateSw;
        string m_language;
        Version m_softwareVersion;
        Version m_updateVersion;
        BackgroundWorker m_checkUpdateWorkerSw;
        BackgroundWorker m_checkUpdateWorkerFw;
        BinaryReader m_fwStream;
        /// <summary>
        /// Shared by both workers and read by the completion handlers, so it always reflects the
        /// most recent check to finish.
        /// </summary>
        bool m_isNewVersion;
        XmlParser m_xmlParser;
        ToolTip m_toolTip;

        public event EventHandler OnUpdateCheckDone;
        public event EventHandler OnUpdateCheckError;
        public event EventHandler OnStartUpdateSw;

        public UpdateChecker(string serverPath, string serverFile, Version softVer, bool updateSw, ToolTip toolTip)
        {
            IsManual = false;
            m_toolTip = toolTip;
            m_updateSw = updateSw;
            m_serverPath = serverPath;
            m_serverFile = serverFile;
            m_softwareVersion = softVer;
            m_checkUpdateWorkerSw = new BackgroundWorker();
            m_checkUpdateWorkerSw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(checkUpdateWorkerSw_RunWorkerCompleted);
            m_checkUpdateWorkerSw.DoWork += new DoWorkEventHandler(checkUpdateWorkerSw_DoWork);

            m_checkUpdateWorkerFw = new BackgroundWorker();
            m_checkUpdateWorkerFw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(checkUpdateWorkerFw_RunWorkerCompleted);
            m_checkUpdateWorkerFw.DoWork += new DoWorkEventHandler(checkUpdateWorkerFw_DoWork);
        }

        public void CheckSwNewUpdateAsync()
        {
            // Only a software-mode instance runs this check, and a call while the worker is still
            // busy is ignored rather than queued.
            if (m_updateSw && !m_checkUpdateWorkerSw.IsBusy)
            {
                m_checkUpdateWorkerSw.RunWorkerAsync();
            }
        }

        public void CheckFwNewUpdateAsync(string lng)
        {
            // The language is stored even when the check is skipped because the instance is in
            // software mode or the worker is busy.
            m_language = lng.ToLower();
            if (!m_updateSw && !m_checkUpdateWorkerFw.IsBusy)
            {
                m_checkUpdateWorkerFw.RunWorkerAsync();
            }
        }

        public bool IsNewVersion
        {
            get { return m_isNewVersion; }
        }

        public bool IsManual { get; set; }

        public BinaryReader BinaryReaderStream
        {
            get { return m_fwStream; }
        }

        public string ManifestUpdatePath
        {
            get { return m_manifestUpdatePath; }
        }

        public void ShowDialog()
        {
            // IsShowing stays true for the whole modal dialog, so callers can see that it is still
            // open.
            IsShowing = true;
            UpdateCheckerForm updateCheckerForm = new UpdateCheckerForm(m_softwareVersion, m_updateVersion, m_toolTip);
            // The update is started only when the dialog returns OK; any other result closes it
            // without raising an event.
            if (updateCheckerForm.ShowDialog() == DialogResult.OK)
            {
                if (OnStartUpdateSw != null)
                    OnStartUpdateSw(this, null);
            }
            IsShowing = false;
        }

        public bool IsShowing { get; set; }

        void checkUpdateWorkerSw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebRequest request = WebRequest.Create(m_serverPath + "/" + m_serverFile);
                // Turns off caching so each check reads the current version file from the server.
                request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                WebResponse response = null;
                try
                {
                    response = request.GetResponse();
                }
                catch (System.Exception ex)
                {
                    // A failed request sets the flag to false and returns; because the exception
                    // is caught, the worker still completes and OnUpdateCheckDone follows this
                    // error event with false.
                    m_isNewVersion = false;
                    OnUpdateCheckError(this, new UpdaterEventArgs(ex.Message));
                    return;
                }

                XmlParser parser = new XmlParser(response.GetResponseStream());
                Dictionary<string, string> dictonary;
                try
                {
                    dictonary = parser.GetDictonary();
                }
                finally
                {
                    // The response is closed in finally, so it is released even when parsing
                    // throws.
                    response.Close();
                }
                m_updateVersion = new Version("0.0.0.0");
                if (dictonary.ContainsKey("Version"))
                {
                    m_updateVersion = new Version(dictonary["Version"]);
                }
                m_manifestUpdatePath = m_serverPath + "/" + dictonary["Directory"] + "/" + m_updateVersion.ToString() + "/manifest.xml";

                if (m_updateVersion > m_softwareVersion)
                {
                    m_isNewVersion = true;
                }
                else
                {
                    m_isNewVersion = false;
                }
            }
            catch (System.Exception ex)
            {
                m_isNewVersion = false;
                OnUpdateCheckError(this, new UpdaterEventArgs(ex.Message));
            }
        }

        void checkUpdateWorkerFw_DoWork(object sender, DoWorkEventArgs e)
        {
            string fwDir = "";
            try
            {
                WebRequest request = WebRequest.Create(m_serverPath + "/" + m_serverFile);
                request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                WebResponse response = null;
                try
                {
                    response = request.GetResponse();
                }
                catch (System.Exception ex)
                {
                    m_isNewVersion = false;
                    OnUpdateCheckError(this, new UpdaterEventArgs(ex.Message));
                    return;
                }

                XmlParser parser = new XmlParser(response.GetResponseStream());
                Dictionary<string, string> dictonary;
                try
                {
                    dictonary = parser.GetDictonary();
                }
                finally
                {
                    response.Close();
                }
                m_updateVersion = new Version("0.0.0.0");
                if (dictonary.ContainsKey("Version"))
                {
                    m_updateVersion = new Version(dictonary["Version"]);
                }

                // With server S, directory D and language EN, this gives S/D/fw_update.en.binary.
                fwDir = m_serverPath + "/" + dictonary["Directory"] + "/fw_update." + m_language.ToLower() + ".binary";
                WebClient client = new System.Net.WebClient();
                // The whole binary is downloaded into memory before the versions are compared, so
                // the stream is filled even when the update is not newer.
                m_fwStream = new BinaryReader(new MemoryStream(client.DownloadData(fwDir)));

                if (m_updateVersion > m_softwareVersion)
                {
                    m_isNewVersion = true;
                }
                else
                {
                    m_isNewVersion = false;
                }
            }
            catch (System.Exception ex)
            {
                m_isNewVersion = false;
                OnUpdateCheckError(this, new UpdaterEventArgs(ex.Message));
            }
        }

        void checkUpdateWorkerSw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (OnUpdateCheckDone != null)
                OnUpdateCheckDone(this, new UpdaterEventArgs(m_isNewVersion, "SW"));
        }

        void checkUpdateWorkerFw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (OnUpdateCheckDone != null)
                OnUpdateCheckDone(this, new UpdaterEventArgs(m_isNewVersion, "FW"));
        }

        /// <summary>
        /// Returns the same reader as BinaryReaderStream, which holds the last firmware download.
        /// </summary>
        public BinaryReader GetFwStream()
        {
            return m_fwStream;
        }
    }
}
