/*
 * Main window that, on load, reads q-system.xml from the user's application data folder and
 * applies it: the window size, the top-most state and a Url shown in the docked browser. The Edit
 * Configuration menu item opens QCEditConfig as a modal dialog over this window.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace QCManager
{
    public partial class QCManager : Form
    {
        public QCManager()
        {
            InitializeComponent();
        }

        private void QCManager_Load(object sender, EventArgs e)
        {
            LoadUrl();
        }

        /// <summary>
        /// Applies the config file that QCEditConfig.SaveXML writes: the window's size and
        /// top-most, then the Url in the browser. With no file the window stays as it is.
        /// </summary>
        public void LoadUrl()
        {
            string strConfigFile = "q-system.xml";
            string strConfigFullPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), strConfigFile);
            if (System.IO.File.Exists(strConfigFullPath))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(strConfigFullPath);
                    XmlNode xWindow = doc.SelectSingleNode("/Config/Window");
                    int iWidth, iHeight;
                    // Both values must parse and be positive, so a Width of "0" or "abc" leaves
                    // the size unchanged while TopMost and the Url below are still applied.
                    if (Int32.TryParse(xWindow.Attributes["Width"].Value, out iWidth) && Int32.TryParse(xWindow.Attributes["Height"].Value, out iHeight)
                        && iWidth > 0 && iHeight > 0)
                    {
                        Width = iWidth;
                        Height = iHeight;
                    }
                    // The steps run in order and the empty catch stops at the first failure: a
                    // missing TopMost attribute keeps any size already set but skips TopMost and
                    // the Url, and a missing Window node skips everything.
                    string strTopMost = xWindow.Attributes["TopMost"].Value;
                    TopMost = (strTopMost == "true" || strTopMost == "1");
                    webBrowser1.Navigate(doc.SelectSingleNode("/Config/Url").InnerText);
                }
                catch { }
            }
        }

        private void EditConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new QCEditConfig().ShowDialog(this);
        }
    }
}
