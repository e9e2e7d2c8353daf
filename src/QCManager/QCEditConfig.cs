/*
 * Edits a per-user XML configuration holding a code, a link url, a key and window settings. On
 * Load it reads q-system.xml from the user's application data folder into the fields and controls.
 * When a code is present it then calls GetUrlsFromServer, which downloads a list of links and
 * fills the key and url combo boxes as two index-aligned lists. Choosing an entry in either box
 * selects the same index in the other and, unless the override box is checked, copies width,
 * height and top-most values from that link's query string. The str fields are the shared state
 * that SaveXML writes back, so the control handlers keep them current; saving then asks the first
 * open form to reload.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.Configuration;

namespace QCManager
{
    public partial class QCEditConfig : Form
    {
        /// <summary>
        /// Read once at construction and sent to the server only through HashCode, as the Pin query
        /// parameter.
        /// </summary>
        readonly string strAdminPinCode = ConfigurationManager.AppSettings["AdminPinCode"];
        /// <summary>
        /// strWidth and strHeight hold the last integer-parseable text of their boxes, or a value
        /// taken from a link or the config file; SaveXML writes them verbatim.
        /// </summary>
        string strWidth = "";
        string strHeight = "";
        string strTopMost = "";
        string strLinkUrl = "";
        string strKey = "";
        string strAppCode = "";
        /// <summary>
        /// Load replaces this only with a non-empty AppId element, so it is never empty and the
        /// AppId check before the Load fetch always passes.
        /// </summary>
        string strAppId = "9";
        /// <summary>
        /// Kept as the text "true" or "false" for the UseMySettings attribute; Load also accepts
        /// "1".
        /// </summary>
        string strUseMySettings = "false";
        public QCEditConfig()
        {
            InitializeComponent();
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // Defaults are set before the fetch. CheckUrlParameters overwrites them only for
            // parameters the chosen link actually contains. With the override checked, the values
            // typed are kept.
            if (!UseMySettingsCheckBox.Checked)
            {
                WidthTextBox.Text = "100";
                HeightTextBox.Text = "100";
                TopMostCheckBox.Checked = true;
            }
            GetUrlsFromServer();
        }
        /// <summary>
        /// Computes a 32-bit polynomial string hash: (hash &lt;&lt; 5) - hash equals hash * 31, so
        /// each step is hash * 31 + character code. For "ab", 'a' gives 97, then 97 * 31 + 98 =
        /// 3105. Longer inputs wrap around, since C# integer arithmetic is unchecked by default, so
        /// the result can be negative. An empty string returns 0, and a null string throws
        /// NullReferenceException at Length.
        /// </summary>
        private static int HashCode(string strIn)
        {
            int hash = 0, i, chr;
            if (strIn.Length == 0) return hash;
            for (i = 0; i < strIn.Length; i++)
            {
                chr = strIn[i];
                hash = (hash << 5) - hash + chr;
            }
            return hash;
        }

        public void GetUrlsFromServer()
        {
            try
            {
                // Both lists are cleared first so a second fetch replaces rather than appends;
                // with an empty code they stay empty after the message.
                ChosenKeyComboBox.Items.Clear();
                ChosenUrlComboBox.Items.Clear();

                strAppCode = AppCodeTextBox.Text;
                if (string.IsNullOrEmpty(strAppCode))
                {
                    MessageBox.Show("Qc-code can be obtained from lorrolor support.", "Enter qc-code please!");
                }
                else
                {
                    // The query is LinksServerUrl followed by appcode, appid and the hashed Pin;
                    // with code "A1" and the default app id it ends in "?appcode=A1&appid=9&Pin="
                    // plus the decimal hash.
                    string strUrl = ConfigurationManager.AppSettings["LinksServerUrl"] + "?appcode=" + strAppCode + "&appid=" + strAppId + "&Pin="+HashCode(strAdminPinCode).ToString();
                    WebClient client = new WebClient();
                    try
                    {
                        string strXml;
                        using (client)
                        using (Stream stream = client.OpenRead(strUrl))
                        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, false))
                            strXml = reader.ReadToEnd();
                        // Bare ampersands inside Link attributes would make LoadXml fail, so they
                        // are escaped before parsing. CheckUrlParameters turns "&amp;" back into
                        // "&" when it splits the query.
                        strXml = strXml.Replace("&", "&amp;");
                        // Parse or XPath failures land in the empty catch below: the lists keep
                        // what was added so far and execution goes on to the selection step,
                        // whereas a download failure shows a message and returns.
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(strXml);
                            // The absolute path requires a root element named CompanyLinks; any
                            // other root yields no nodes and empty lists.
                            XmlNodeList xNodes = doc.DocumentElement.SelectNodes("/CompanyLinks/Item");
                            foreach (XmlNode xNode in xNodes)
                            {
                                // A missing attribute reads as empty.
                                strLinkUrl = (xNode.Attributes["Link"]?.Value ?? "").Trim();
                                strKey = xNode.Attributes["Key"]?.Value;
                                // Items without a link are skipped in both boxes, and an item with
                                // a link but no key adds a single space to the key box, so index n
                                // in one box matches index n in the other. Example: links A (key
                                // k1) and B (no key) give urls [A, B] and keys [k1, " "].
                                if (!string.IsNullOrEmpty(strLinkUrl))
                                {
                                    ChosenUrlComboBox.Items.Add(strLinkUrl);
                                    if (string.IsNullOrEmpty(ChosenUrlComboBox.Text))
                                        ChosenUrlComboBox.Text = strLinkUrl;
                                    if (string.IsNullOrEmpty(ChosenKeyComboBox.Text))
                                        ChosenKeyComboBox.Text = strKey;
                                    if (!string.IsNullOrEmpty(strKey))
                                    {
                                        ChosenKeyComboBox.Items.Add(strKey);
                                    }
                                    else
                                    {
                                        ChosenKeyComboBox.Items.Add(" ");
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    catch (SystemException se)
                    {
                        // SystemException covers the WebException and IOException cases of the
                        // download. Returning here skips the parameter and selection steps and
                        // leaves both lists empty.
                        MessageBox.Show("Cannot get the links for qc-code " + strAppCode + ". " + se.Message, "Get Url Error");
                        return;
                    }

                    // With the override checked, the width, height and top-most values already in
                    // the dialog are kept. Otherwise the first link's query parameters replace
                    // them.
                    if (UseMySettingsCheckBox.Checked)
                    {
                        strUseMySettings = "true";
                    }
                    else
                    {
                        strUseMySettings = "false";
                        // Only the first link is inspected here; with no links an empty string is
                        // passed and nothing changes.
                        CheckUrlParameters(ChosenUrlComboBox.Items.Count > 0 ? ChosenUrlComboBox.Items[0].ToString() : "");
                    }

                    // Setting SelectedIndex raises the SelectedIndexChanged handlers, which align
                    // the other box and, without the override, parse the selected link's
                    // parameters again.
                    if (ChosenKeyComboBox.Items.Count > 0)
                        ChosenKeyComboBox.SelectedIndex = 0;
                    if (ChosenUrlComboBox.Items.Count > 0)
                        ChosenUrlComboBox.SelectedIndex = 0;
                }
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// Copies recognised width, height and topmost values from a link's query string into the
        /// dialog. Unknown pairs, pairs without "=" and links without "?" change nothing.
        /// </summary>
        private void CheckUrlParameters(string strLinkUrl)
        {
            if (!string.IsNullOrEmpty(strLinkUrl))
            {
                // check for parameter?
                int iParameterPos = strLinkUrl.ToLower().IndexOf("?");
                // A "?" at position 0 is not treated as the start of a query.
                if (iParameterPos > 0)
                {
                    string[] keyValPairs = strLinkUrl.Substring(iParameterPos + 1).Replace("&amp;", "&").Split('&');

                    for (int i = 0; i < keyValPairs.Length; i++)
                    {
                        // Names are matched case-sensitively and must start the pair, so
                        // "Width=800" is ignored; values are trimmed and lowercased but not
                        // checked to be numbers.
                        if (keyValPairs[i].StartsWith("width="))
                        {
                            strWidth = keyValPairs[i].Substring("width=".Length).Trim().ToLower();
                            if (!string.IsNullOrEmpty(strWidth))
                            {
                                WidthTextBox.Text = strWidth;
                            }
                        }
                        else if (keyValPairs[i].StartsWith("height="))
                        {
                            strHeight = keyValPairs[i].Substring("height=".Length).Trim().ToLower();
                            if (!string.IsNullOrEmpty(strHeight))
                            {
                                HeightTextBox.Text = strHeight;
                            }
                        }
                        else if (keyValPairs[i].StartsWith("topmost="))
                        {
                            strTopMost = keyValPairs[i].Substring("topmost=".Length).Trim().ToLower();
                            try
                            {
                                // Besides the check box, this also sets TopMost on this dialog at
                                // once; any value other than "true" or "1" turns both off.
                                if (strTopMost == "true" || strTopMost == "1")
                                {
                                    this.TopMost = true;
                                    TopMostCheckBox.Checked = true;
                                }
                                else
                                {
                                    this.TopMost = false;
                                    TopMostCheckBox.Checked = false;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        public void SaveXML()
        {
            // Rewrites the whole file from the fields by writing text lines, at the same path Load
            // reads.
            string strConfigFile = "q-system.xml";
            string strConfigFullPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), strConfigFile);
            try
            {
                // A selected list item wins; otherwise whatever was typed into the box is saved.
                if (ChosenKeyComboBox.SelectedItem != null)
                {
                    strKey = ChosenKeyComboBox.SelectedItem.ToString();
                }
                else { strKey = ChosenKeyComboBox.Text; }
            }
            catch { }
            try
            {
                if (ChosenUrlComboBox.SelectedItem != null)
                {
                    strLinkUrl = ChosenUrlComboBox.SelectedItem.ToString();
                }
                else { strLinkUrl = ChosenUrlComboBox.Text; }
            }
            catch { }
            // Top-most is read from the check box at save time, while width and height come from
            // the fields. So a box holding "80x" after "80" was typed saves "80", because only
            // parseable text reaches strWidth.
            strTopMost = TopMostCheckBox.Checked ? "true" : "false";

            StreamWriter sw = null;
            try
            {
                // File.CreateText truncates an existing file. If writing fails, the message names
                // the full path, and the finally block still closes the writer so whatever was
                // written is flushed and the file released.
                sw = File.CreateText(strConfigFullPath);
                sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sw.WriteLine("<Config>");
                sw.WriteLine("<AppCode>" + System.Security.SecurityElement.Escape(strAppCode) + "</AppCode>");
                sw.WriteLine("<AppId>" + strAppId + "</AppId>");
                sw.WriteLine("<Key>" + System.Security.SecurityElement.Escape(strKey) + "</Key>");
                // AppCode, Key and Url are escaped. The other values go into the XML exactly as
                // they are held in the fields.
                sw.WriteLine("<Url>" + strLinkUrl.Replace("&", "&amp;") + "</Url>");
                // The space in "UseMySettings= " is still valid XML, and Load reads the attribute
                // by name.
                sw.WriteLine("<Window Width=\"" + strWidth + "\" Height=\"" + strHeight + "\" TopMost=\"" + strTopMost + "\" UseMySettings= \"" + strUseMySettings + "\" />");
                sw.WriteLine("</Config>");
            }
            catch (SystemException se)
            {
                MessageBox.Show("Cannot save/update config file: " + strConfigFullPath + ". " + se.Message, "Config File Save Error");
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Saving runs before Close so the file is written when LoadUrl runs. The cast requires
        /// Application.OpenForms[0] to be a QCManager; any other first form makes it throw
        /// InvalidCastException.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveXML();
            Close();

            ((QCManager)Application.OpenForms[0]).LoadUrl();

            Application.OpenForms[0].Refresh();
        }

        private void AbortButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Does nothing when the file is missing, which leaves the designer defaults in place and
        /// skips the fetch. Inside, the reads run in order and any failure jumps to the empty
        /// catch, keeping what was read so far. A missing Window element, for example, still leaves
        /// code, url and key set.
        /// </summary>
        private void QCEditConfig_Load(object sender, EventArgs e)
        {
            string strConfigFile = "q-system.xml";
            string strConfigFullPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), strConfigFile);
            if (System.IO.File.Exists(strConfigFullPath))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strConfigFullPath);
                    // Only a root element named Config matches, so a file with another root leaves
                    // every field at its default.
                    XmlNodeList xNodes = doc.DocumentElement.SelectNodes("/Config");
                    foreach (XmlNode xNode in xNodes)
                    {
                        // An empty element keeps the field's previous value, which on first Load
                        // is its initializer, so an empty AppId keeps "9".
                        if (!string.IsNullOrEmpty(xNode.SelectSingleNode("AppCode").InnerText))
                            strAppCode = xNode.SelectSingleNode("AppCode").InnerText;
                        if (!string.IsNullOrEmpty(strAppCode))
                        {
                            AppCodeTextBox.Text = strAppCode;
                        }
                        if (!string.IsNullOrEmpty(xNode.SelectSingleNode("AppId").InnerText))
                            strAppId = xNode.SelectSingleNode("AppId").InnerText;
                        if (!string.IsNullOrEmpty(xNode.SelectSingleNode("Url").InnerText))
                            strLinkUrl = xNode.SelectSingleNode("Url").InnerText;
                        if (!string.IsNullOrEmpty(strLinkUrl))
                        {
                            ChosenUrlComboBox.Text = strLinkUrl;
                        }
                        if (!string.IsNullOrEmpty(xNode.SelectSingleNode("Key").InnerText))
                            strKey = xNode.SelectSingleNode("Key").InnerText;
                        if (!string.IsNullOrEmpty(strKey))
                        {
                            ChosenKeyComboBox.Text = strKey;
                        }

                        // Width and Height are required: a missing one throws and ends reading
                        // before TopMost and UseMySettings, which are optional inside their own
                        // try blocks.
                        strWidth = xNode.SelectSingleNode("Window").Attributes["Width"].Value;
                        strHeight = xNode.SelectSingleNode("Window").Attributes["Height"].Value;
                        try
                        {
                            strTopMost = xNode.SelectSingleNode("Window").Attributes["TopMost"].Value;
                            // Load only ever checks this box, never clears it, so a false value
                            // keeps the designer's unchecked state.
                            if (strTopMost == "true" || strTopMost == "1")
                            {
                                TopMostCheckBox.Checked = true;
                            }
                        }
                        catch { }
                        try
                        {
                            strUseMySettings = xNode.SelectSingleNode("Window").Attributes["UseMySettings"].Value;
                            if (strUseMySettings == "true" || strUseMySettings == "1")
                            {
                                // Checking the box raises CheckedChanged, which sets
                                // strUseMySettings again to the same value.
                                UseMySettingsCheckBox.Checked = true;
                            }
                        }
                        catch { }
                        if (!string.IsNullOrEmpty(strWidth) && !string.IsNullOrEmpty(strHeight))
                        {
                            // int.Parse throws on non-numeric text, which the outer catch absorbs.
                            // Zero or negative sizes leave the boxes empty, while the fields keep
                            // the raw strings.
                            int iWidth = int.Parse(strWidth); int iHeight = int.Parse(strHeight);
                            if (iWidth > 0 && iHeight > 0)
                            {
                                WidthTextBox.Text = iWidth.ToString();
                                HeightTextBox.Text = iHeight.ToString();
                            }
                        }
                    }
                }
                catch { }

                // Runs only when the file existed. Without the override, the fetch then replaces
                // the loaded width, height and top-most with the first link's parameters, and when
                // links arrive, setting SelectedIndex replaces the loaded url and key text.
                if ((!string.IsNullOrEmpty(strAppCode)) && !string.IsNullOrEmpty(strAppId))
                {
                    GetUrlsFromServer();
                }
            }
        }

        /// <summary>
        /// The two selection handlers mirror each other: each selects the same index in the other
        /// box, records the key and, without the override, applies the selected link's parameters.
        /// The bound check only rules out an index past the end of the other list.
        /// </summary>
        private void ChosenKeyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = ChosenKeyComboBox.SelectedIndex;
            if (i < ChosenUrlComboBox.Items.Count)
            {
                ChosenUrlComboBox.SelectedIndex = i;
                strKey = ChosenKeyComboBox.SelectedItem.ToString();
                if (!UseMySettingsCheckBox.Checked)
                {
                    CheckUrlParameters(ChosenUrlComboBox.SelectedItem.ToString());
                }
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        private void ChosenUrlComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = ChosenUrlComboBox.SelectedIndex;
            if (i < ChosenKeyComboBox.Items.Count)
            {
                ChosenKeyComboBox.SelectedIndex = i;
                strKey = ChosenKeyComboBox.SelectedItem.ToString();
                if (!UseMySettingsCheckBox.Checked)
                {
                    CheckUrlParameters(ChosenUrlComboBox.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Keeps the field in step with the check box so SaveXML writes the current choice even
        /// when no fetch follows.
        /// </summary>
        private void UseMySettingsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (UseMySettingsCheckBox.Checked)
            {
                strUseMySettings = "true";
            }
            else
            {
                strUseMySettings = "false";
            }
        }

        /// <summary>
        /// Non-integer text, including an empty box, leaves strWidth at its last valid value.
        /// Int32.TryParse also accepts a leading sign and surrounding spaces, so "-5" or " 80" are
        /// stored exactly as typed.
        /// </summary>
        private void WidthTextBox_TextChanged(object sender, EventArgs e)
        {
            int intval;
            if (Int32.TryParse(WidthTextBox.Text, out intval))
            {
                strWidth = WidthTextBox.Text;
            }
        }

        /// <summary>
        /// Same rule as the width box, applied to strHeight.
        /// </summary>
        private void HeightTextBox_TextChanged(object sender, EventArgs e)
        {
            int intval;
            if (Int32.TryParse(HeightTextBox.Text, out intval))
            {
                strHeight = HeightTextBox.Text;
            }


        }
    }
}
