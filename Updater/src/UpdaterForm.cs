/*
 * Dialog that updates an application from a remote XML manifest and then starts it. The
 * constructor reads -X{value} arguments, sizes the window for translator mode and translates the
 * texts; if parsing throws, it shows an error message and closes the form. updaterFormButton1
 * starts a BackgroundWorker that runs ParseAndUpdateData. That method downloads each listed file,
 * checks its RIPEMD-160 hash and copies matching files under the folder of the application
 * executable. RunWorkerCompleted reports the result, starts the application and closes the dialog,
 * while updaterFormButton2 starts the application without updating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Security.Cryptography;
using System.Windows.Forms;
using CyraTro.Core;

namespace Updater
{
    public partial class UpdaterForm : Form
    {
        /// <summary>
        /// Passed to every message box and translation call; the catch block and the constructor
        /// each assign a new instance.
        /// </summary>
        private ToolTip m_toolTip = null;

         private String  m_appName;
        private String m_manifestPath;
        private String m_languageString;
        /// <summary>
        /// Set by -T; enables translator mode, the taller window and updateFormButton3, and waives
        /// the app-name and manifest requirements.
        /// </summary>
        private bool m_canTranslate = false;
        private Dictionary<string, string> dict;

        public UpdaterForm(string[] args)
        {
            InitializeComponent();
            try
            {
                ParseArguments(args);
             }
            catch (Exception e)
            {
                // m_languageString is still empty when parsing failed before any -L was read, so
                // the error text falls back to "en".
                m_toolTip = new ToolTip();
                TranslatorObject.InitTranslation(String.IsNullOrEmpty(m_languageString) ? "en" : m_languageString);
                SydalixMessageBox em = new SydalixMessageBox(m_toolTip, "TAG_UPDATER_PARSE_ERROR", MessageBoxButtons.OK);
                em.ShowDialog();
                // The constructor keeps running after Close; Main checks IsDisposed before it runs
                // the form.
                Close();
            }
            // At 230 pixels the window has room for the labels and updateFormButton3, laid out
            // from y 117 down; at 150 pixels they lie below the visible area.
            if (m_canTranslate)
            {
                Size = new Size(384, 230);
                updateFormButton3.Visible = true;
            }

            else
            {
                Size = new Size(384, 150);
                updateFormButton3.Visible = false;
           }
     
            TranslatorObject.InitTranslation(m_languageString);
            m_toolTip = new ToolTip();
            // The key is assigned before the TranslateTextsAntToolTips call at the end;
            // updaterFormButton1_Click swaps it and repeats that call for this label alone.
            updaterFormLabel3.Tag = "TAG_UPDATER_START_UPDATE";
            TranslatorObject.SetTranslatorMode(m_canTranslate);
            // These labels show the raw argument values, visible only in the taller
            // translator-mode window.
            updaterFormLabel1.Text = m_appName;
            updaterFormLabel2.Text = m_manifestPath;
            updaterFormLabel4.Text = m_canTranslate.ToString();
            updaterFormLabel5.Text = m_languageString;
            TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
        }

        /// <summary>
        /// The second character of each argument picks the field, e.g. "-E{app.exe}" gives arg[1]
        /// 'E' and m_appName "app.exe". Unknown letters are ignored, a repeated letter overwrites
        /// the earlier value, and an argument shorter than two characters throws, which the
        /// constructor catches.
        /// </summary>
        private void ParseArguments(string[] args)
        {
            foreach (string arg in args)
            {
               switch(arg[1])
               {
                    case 'T':
                        string value= GetArgumentValue(arg);
                        // Boolean.Parse accepts only "true" or "false" in any case; anything else
                        // throws a FormatException.
                        m_canTranslate = Boolean.Parse(value);
                        break;

                   case 'E':
                        m_appName = GetArgumentValue(arg);
                    break;

                   case 'M':
                    m_manifestPath=GetArgumentValue(arg);
                    break;

                   case 'L':
                    m_languageString = GetArgumentValue(arg);
                    break;

                   default:
                   break;
               }
           }//foreach

            //min args Updater.exe -M{c:\manifest.xml} -E{app.exe} -L{cz}           
           if (String.IsNullOrEmpty(m_languageString))
            {
                throw new Exception("Null language.");
            }

           if (!m_canTranslate)
           {
               if (String.IsNullOrEmpty(m_appName))
               {
                   throw new Exception("Null app name.");
               }

               if (String.IsNullOrEmpty(m_manifestPath))
               {
                   throw new Exception("Null manifest.");
               }
           }
      }// void ParseArguments(string[] args)

        /// <summary>
        /// Returns the text between the first '{' and the first '}'. For "-M{c:\m.xml}", sI is 2
        /// and eI is 11, so Substring(3, 8) yields "c:\m.xml"; with no '}', the length is negative
        /// and Substring throws.
        /// </summary>
        private string GetArgumentValue(string arg)
        {
            int sI = arg.IndexOf('{');
            int eI = arg.IndexOf('}');
 
            string value= arg.Substring(sI + 1, eI - sI-1);
            return value;
        }


        /// <summary>
        /// Starts the application without updating; a failed start shows a message, and the form
        /// closes in either case.
        /// </summary>
        private void updaterFormButton2_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(m_appName);
            }
            catch (Exception ex)
            {
                SydalixMessageBox em = new SydalixMessageBox(m_toolTip, "TAG_UPDATER_RUN_FAIL", MessageBoxButtons.OK);
                em.ShowDialog();
            }
            Close();
        }

        /// <summary>
        /// Disables both buttons so neither can be pressed while the worker runs; RunWorkerAsync
        /// throws if called while the worker is busy.
        /// </summary>
        private void updaterFormButton1_Click(object sender, EventArgs e)
        {
            updaterFormLabel3.Tag = "TAG_UPDATER_UPDATING";
            TranslatorObject.TranslateTextsAntToolTips(updaterFormLabel3, m_toolTip);
            updaterFormButton1.Enabled = false;
            updaterFormButton2.Enabled = false;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread; any exception thrown here reaches RunWorkerCompleted as
        /// e.Error.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ParseAndUpdateData();
        }

        //download
        private void ParseAndUpdateData()
        {
            try
            {
                WebRequest request = WebRequest.Create(m_manifestPath);
               // Disables caching so the current manifest is fetched, not a stored copy.
               request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);   
                WebResponse response;
                try
                {
                    response = request.GetResponse();
                }
                catch (Exception ex)
                {
                    // Rewrapping keeps only the message, not the original exception type or stack
                    // trace.
                    throw new Exception(ex.Message);
                }

                XmlParser parser = new XmlParser(response.GetResponseStream());

            WebClient w = new WebClient();


                 // A manifest URL ending ".../app/manifest.xml" gives ".../app"; an entry with
                 // Directory "/bin" and Name "a.dll" is then fetched from ".../app/bin/a.dll".
                 String baseHTTPPath=m_manifestPath.Replace("/manifest.xml","");

                // Each target path is the folder of m_appName plus the entry's Directory, so
                // Directory is expected to begin with a separator or be empty.
                FileInfo fi = new FileInfo(m_appName);
                DirectoryInfo di=fi.Directory;
                String dirPath = di.ToString();
                bool crcFailed = false;

                foreach (UpdateObject obj in parser.GetIterator())
                {
                    String hash = obj.hash;

                    // An entry that resolves outside that folder, such as Directory "/..", aborts
                    // the whole update; files already copied stay in place.
                    if (!IsInsideDirectory(dirPath, dirPath + obj.directory) ||
                        !IsInsideDirectory(dirPath, dirPath + obj.directory + "/" + obj.name))
                    {
                        throw new Exception("Invalid file path in manifest.");
                    }

                    String tempFile = Path.GetTempFileName();

                    String URL = baseHTTPPath + obj.directory + "/" + obj.name;
                    w.DownloadFile(URL, tempFile); //stahne do temp souboru

                    FileInfo downloadedFile= new FileInfo(tempFile);
                    // FileInfo.Open(FileMode) opens the file without sharing, so the stream must
                    // be closed before the copy and delete below.
                    FileStream fs=downloadedFile.Open(FileMode.Open);
                 

                    // The comparison is exact and case-sensitive against the uppercase hex
                    // produced by GetHashString, so the manifest Hash must be 40 uppercase hex
                    // digits.
                    RIPEMD160 md = RIPEMD160.Create();

                    string calculatedHash = GetHashString(md.ComputeHash(fs));

                    fs.Close();
                    if (calculatedHash == obj.hash)
                    {
                        //kopie do cileneho adresare
                        if (!Directory.Exists(dirPath + obj.directory))
                        {
                            Directory.CreateDirectory(dirPath + obj.directory);
                        }
                        // Existing files are overwritten.
                        downloadedFile.CopyTo(dirPath + obj.directory + "/" + obj.name, true);
                    }
                    else
                    {
                        // A mismatch skips the copy but not the loop; the remaining files are
                        // still processed, and the exception comes after the loop.
                        crcFailed = true;
                        // Invoke runs the message box on the UI thread and blocks the worker until
                        // the box is dismissed.
                        Invoke((MethodInvoker)delegate
                        {
                            SydalixMessageBox em = new SydalixMessageBox(m_toolTip, "TAG_UPDATER_CRC_FAIL", MessageBoxButtons.OK);
                            em.ShowDialog();
                        });
                    }
                    downloadedFile.Delete();
                }//foreach          
                response.Close();
                if (crcFailed)
                {
                    throw new Exception("Hash mismatch.");
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
      
        /// <summary>
        /// Compares full paths without trailing separators, case-insensitively. The base "C:\App"
        /// matches "C:\App\bin" but not "C:\AppData" (the separator is required) or
        /// "C:\App\..\Win", which resolves to "C:\Win".
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return full.Equals(root, StringComparison.OrdinalIgnoreCase) ||
                   full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, e.g. {0x0A, 0xFF} becomes "0AFF"; an empty
        /// array gives "".
        /// </summary>
        private string GetHashString(Byte[] array)
        {
            string result = "";
            for (int i = 0; i < array.Length; i++)
            { result += String.Format("{0:X2}", array[i]); }
            return result;
        }
     

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends; the application is started whether the
        /// update succeeded or failed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
             SydalixMessageBox em = new SydalixMessageBox(m_toolTip, (e.Error == null) ? "TAG_UPDATER_APP_START" : "TAG_UPDATER_UPDATE_FAIL", MessageBoxButtons.OK);
            em.ShowDialog();

            try
            {
                Process.Start(m_appName);
            }
            catch (Exception ex)
            {
                SydalixMessageBox em1 = new SydalixMessageBox(m_toolTip, "TAG_UPDATER_RUN_FAIL", MessageBoxButtons.OK);
                em1.ShowDialog();
            }

        
            Close();
        }

   

       
        /// <summary>
        /// Middle-clicking the form, updaterFormLabel3 or the first two buttons opens text editing;
        /// confirming it retranslates every control on the form.
        /// </summary>
        private void languageDef_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                if (TranslatorObject.EditText(sender, e) == DialogResult.OK)
                {
                    TranslatorObject.TranslateTextsAntToolTips(this, m_toolTip);
                    TranslatorObject.TranslateMenu(null);
                }
            }
        }

        /// <summary>
        /// Shows the same message box as a failed start; the button is visible only in translator
        /// mode.
        /// </summary>
        private void updateFormButton3_Click(object sender, EventArgs e)
        {
            SydalixMessageBox em = new SydalixMessageBox(m_toolTip, "TAG_UPDATER_RUN_FAIL", MessageBoxButtons.OK);
            em.ShowDialog();
        }
     
    }
}
