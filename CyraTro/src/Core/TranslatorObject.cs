/*
 * Static translation service that applies texts and tool tips from two loaded language files to
 * WinForms control trees and menus, and counts how often each text key is used. InitTranslation
 * must run first, because it creates the usage table and turns editing mode off before loading.
 * Translation walks the controls recursively and treats a lookup result equal to the control's
 * name as "no translation". Each applied text adds one to a counter under "name:tag".
 * GetTranslateReport lists the keys whose counter stayed at zero, and EditText opens an editor for
 * one control while editing mode is on.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using CyraTro.Forms;

namespace CyraTro.Core
{
    public static class TranslatorObject
    {
        private static LanguageObject m_textTranslation;
        private static LanguageObject m_tipTranslation;
        private static ToolTip m_toolTip;
        private static LanguageEditForm m_languageEditForm;
        private static string m_language;
        public static bool CanTranslate;
        /// <summary>
        /// Use counts per key, stored as boxed ints; it is filled from the text file's keys on the
        /// first translation.
        /// </summary>
        private static Hashtable m_hTable;

        public static void InitTranslation(string language)
        {
            m_hTable = new Hashtable();
            CanTranslate = false;
            LoadTranslator(language);
        }

        public static void LoadTranslator(string language)
        {
            m_language = language;
            // Texts come from the language file itself and tool tips from the same name prefixed
            // with "help_", e.g. "en" and "help_en".
            m_textTranslation = new LanguageObject(m_language);
            m_textTranslation.LoadLanguageFile();
            m_tipTranslation = new LanguageObject("help_" + m_language);
            m_tipTranslation.LoadLanguageFile();
        }

        public static void TranslateTextsAntToolTips(Control control, ToolTip toolTip)
        {
            // Kept for SetControlText and for EditText, so the editor uses the tool tip of the
            // form translated last.
            m_toolTip = toolTip;
            // The table is filled only while it is empty; later calls keep the counts gathered so
            // far.
            if (m_hTable.Count == 0)
            {
                m_hTable = m_textTranslation.GetAllKeys();
            }
            SetControlText(control);
            // The control named MainForm keeps its caption; any other control gets the lookup
            // result as its text even when no translation exists, but only a real translation is
            // counted.
            if (control.Name != "MainForm")
            { 
                control.Text = m_textTranslation.Translate(control.Name, (string)control.Tag);
                if (control.Text != control.Name)
                {
                    IncTranslationUse(control.Name, (string)control.Tag);
                }
            }
        }

        public static string GetTranslationFor(string controlName, string controlTag)
        {
            return m_textTranslation.Translate(controlName, controlTag);
        }

        private static void SetControlText(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // Matches the exact type name, so classes derived from ComboBox are skipped; each
                // item is looked up by control name with its index as the tag (item 2 under "2")
                // and is replaced whether or not a translation exists.
                if (control.GetType().Name == "ComboBox")
                {
                    ComboBox cbox = (ComboBox)control;
                    for (int i = 0; i < cbox.Items.Count; ++i)
                    {
                       string translatedValue =  m_textTranslation.Translate(control.Name, i.ToString());
                       cbox.Items[i] = translatedValue;
                    }
                }

                // Tags are cast to string, so a control whose Tag holds any other type throws
                // InvalidCastException.
                if (m_textTranslation.Translate(control.Name, (string)control.Tag) != control.Name)
                {
                    control.Text = m_textTranslation.Translate(control.Name, (string)control.Tag);
                    IncTranslationUse(control.Name, (string)control.Tag);
                }

                if (m_tipTranslation.Translate(control.Name, (string)control.Tag) != control.Name)
                {
                    m_toolTip.SetToolTip(control, m_tipTranslation.Translate(control.Name, (string)control.Tag));
                }

                // Recurses into every child, so controls nested in containers are translated at
                // any depth.
                SetControlText(control);
            }
        }
        public static void TranslateMenu(MenuStrip menu)
        {
            if (menu == null) return;
            // Only ToolStripMenuItem entries are visited, so separators and other strip items are
            // skipped.
            foreach (ToolStripMenuItem menuItem in menu.Items.OfType<ToolStripMenuItem>())
            {
                if (m_textTranslation.Translate(menuItem.Name, (string)menuItem.Tag) != menuItem.Name)
                {
                    menuItem.Text = m_textTranslation.Translate(menuItem.Name, (string)menuItem.Tag);
                    IncTranslationUse(menuItem.Name, (string)menuItem.Tag);
                }
                else
                {
                    // A top-level item without a translation shows its Name, while submenu items
                    // keep their current text.
                    menuItem.Text = menuItem.Name;
                }
                SetToolStripMenuItemText(menuItem);
            }
        }

        private static void SetToolStripMenuItemText(ToolStripMenuItem item)
        {
            foreach (ToolStripMenuItem subItem in item.DropDownItems.OfType<ToolStripMenuItem>())
            {
                if (m_textTranslation.Translate(subItem.Name, (string)subItem.Tag) != subItem.Name)
                {
                    subItem.Text = m_textTranslation.Translate(subItem.Name, (string)subItem.Tag);
                    IncTranslationUse(subItem.Name, (string)subItem.Tag);
                }
                SetToolStripMenuItemText(subItem);
            }
        }

        public static void SetTranslatorMode(bool mode)
        {
            CanTranslate = mode;
        }

        public static DialogResult EditText(object sender, MouseEventArgs e)
        {
            // A different button, or editing mode being off, returns Cancel, so callers skip
            // retranslation.
            if (CanTranslate && (e.Button == MouseButtons.Middle))
            {
                m_languageEditForm = new LanguageEditForm(m_textTranslation, m_tipTranslation, m_toolTip, sender, m_language);
                return m_languageEditForm.ShowDialog();
            }
            return DialogResult.Cancel;
        }

        private static void IncTranslationUse(string key, string tag)
        {
            // A null tag gives a key that ends in the colon, e.g. "okButton:".
            string s = key + ":" + tag;
            int cnt = 0;
            try
            {
                cnt = (int)m_hTable[s];
            }
            catch (Exception)
            {
                // On a key that is not in the table, the keys of the loaded texts that the table
                // lacks are added with their counts at 0 and the lookup is retried once; a key
                // still absent there throws.
                foreach (DictionaryEntry entry in m_textTranslation.GetAllKeys())
                {
                    if (!m_hTable.ContainsKey(entry.Key))
                    {
                        m_hTable[entry.Key] = entry.Value;
                    }
                }
                cnt = (int)m_hTable[s];
            }
            // The count is stored back as a boxed int, which GetTranslateReport casts.
            m_hTable[s] = cnt + 1;
        }

        public static string GetTranslateReport()
        {
            string result = "";
            foreach(string s in m_hTable.Keys)
            {
                int use = (int)m_hTable[s];
                // Only unused keys are reported, one per line, so the count printed is always 0.
                if (use == 0)
                {
                    result += use + "x translations\t" + s + Environment.NewLine;
                }
            }
            return result;
        }
    }

}
