/*
 * xUnit tests that drive the Edit Configuration dialog through its named controls, then check the
 * q-system.xml it writes and the main window. A static constructor starts one local links listener
 * for the whole class, and each test instance gets its own temporary folder and main window.
 * EditConfiguration clicks the menu item, which blocks in ShowDialog. A timer ticking inside that
 * modal loop finds the dialog, runs the test's step and records any failure, which is rethrown
 * once the dialog has closed.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace QCManager.Tests
{
    // Each test shows the main window as Program.Main does, with the application data folder
    // pointed at a temporary one, and opens Edit Configuration from its menu.
    public class EditConfigurationTests : IDisposable
    {
        /// <summary>
        /// A fresh random name for each test instance, so tests do not share a saved configuration
        /// file.
        /// </summary>
        readonly string appDataFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly QCManager main;

        // The stand-in gets the links of links.xml under the pin of the tests' settings, so Get Url
        // finds them only when it sends the pin that the settings hold.
        static EditConfigurationTests()
        {
            XmlDocument links = new XmlDocument();
            links.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "links.xml"));
            // The server compares the request's Pin with HashCode of this attribute, so the pin
            // must come from the same AdminPinCode setting the tests run with.
            links.DocumentElement.SetAttribute("AdminPin", ConfigurationManager.AppSettings["AdminPinCode"]);
            string dataFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            links.Save(dataFile);
            LinksServer.Program.Start(new Uri(ConfigurationManager.AppSettings["LinksServerUrl"]).Port, dataFile);
        }

        public EditConfigurationTests()
        {
            Directory.CreateDirectory(appDataFolder);
            // Where Environment.GetFolderPath reads XDG_CONFIG_HOME for ApplicationData, this
            // sends the q-system.xml that LoadUrl reads into appDataFolder. That is also where
            // Saved and the Abort test look for the file.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appDataFolder);
            main = new QCManager();
            // With no file in the new folder, LoadUrl leaves the window at its designer size.
            main.Show();
        }

        public void Dispose()
        {
            main.Close();
            Directory.Delete(appDataFolder, true);
        }

        // Runs step on the dialog while it is shown; the step ends it with Save and Exit or Abort.
        void EditConfiguration(Action<Form> step)
        {
            Exception failure = null;
            // A Windows Forms timer ticks on the UI thread, so its handler still runs while
            // ShowDialog below holds that thread in its modal loop.
            Timer timer = new Timer { Interval = 10 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<QCEditConfig>().FirstOrDefault();
                // Early ticks can fire before the dialog exists or is visible, so they return and
                // wait for a later tick.
                if (dialog == null || !dialog.Visible)
                    return;
                timer.Stop();
                bool closed = false;
                // The handler is subscribed before the step runs, so it sees a close from Save and
                // Exit or Abort inside the step.
                dialog.FormClosing += (sender, args) => closed = true;
                try { step(dialog); }
                catch (Exception ex) { failure = ex; }
                // A step that throws or leaves the dialog open would keep ShowDialog blocked and
                // hang the test. Closing the dialog here lets the click return, and the step's own
                // exception is kept when there is one.
                if (!closed)
                {
                    failure = failure ?? new Exception("The dialog stayed open.");
                    dialog.Close();
                }
            };
            timer.Start();
            // Items[0] is the Edit Configuration item. The click opens the dialog and returns only
            // once the dialog has closed.
            main.MainMenuStrip.Items[0].PerformClick();
            timer.Dispose();
            // ExceptionDispatchInfo keeps the original stack trace, so an Assert inside a step
            // fails the test with its own message.
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        static T Find<T>(Form dialog, string name) where T : Control
        {
            // Controls.Find with true also searches nested containers. Single throws unless
            // exactly one control has the name, so a renamed or duplicated control fails the test
            // at once.
            return (T)dialog.Controls.Find(name, true).Single();
        }

        static void Click(Form dialog, string name)
        {
            Find<Button>(dialog, name).PerformClick();
        }

        static string[] Items(Form dialog, string name)
        {
            return Find<ComboBox>(dialog, name).Items.Cast<string>().ToArray();
        }

        string Saved(string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(appDataFolder, "q-system.xml"));
            // A missing node gives null and a NullReferenceException. An attribute path such as
            // /Config/Window/@Width returns the attribute's value as InnerText.
            return doc.SelectSingleNode(xpath).InnerText;
        }

        [Fact]
        public void SaveAndExit_SavesTheDialogsValuesAndAppliesThemToTheMainWindow()
        {
            EditConfiguration(d =>
            {
                // The ampersands in the key and the Url check that the saved XML returns them as
                // the same text.
                Find<ComboBox>(d, "ChosenKeyComboBox").Text = "Docs & Notes";
                Find<ComboBox>(d, "ChosenUrlComboBox").Text = "https://www.example.com/docs?a=1&b=2";
                Find<TextBox>(d, "WidthTextBox").Text = "640";
                Find<TextBox>(d, "HeightTextBox").Text = "480";
                Find<CheckBox>(d, "TopMostCheckBox").Checked = true;
                Find<CheckBox>(d, "UseMySettingsCheckBox").Checked = true;
                Click(d, "SaveButton");
            });

            Assert.Equal("Docs & Notes", Saved("/Config/Key"));
            Assert.Equal("https://www.example.com/docs?a=1&b=2", Saved("/Config/Url"));
            Assert.Equal("640", Saved("/Config/Window/@Width"));
            Assert.Equal("480", Saved("/Config/Window/@Height"));
            Assert.Equal("true", Saved("/Config/Window/@TopMost"));
            Assert.Equal("true", Saved("/Config/Window/@UseMySettings"));
            // The main window is expected to have the saved size and top-most state by the time
            // ShowDialog returns.
            Assert.Equal(new Size(640, 480), main.Size);
            Assert.True(main.TopMost);
        }

        [Fact]
        public void NonNumericWidth_KeepsTheLastValidWidth()
        {
            EditConfiguration(d =>
            {
                Find<TextBox>(d, "WidthTextBox").Text = "640";
                // After typing 640 and then 64x, the test expects 640 in the saved file and as the
                // window's width.
                Find<TextBox>(d, "WidthTextBox").Text = "64x";
                Find<TextBox>(d, "HeightTextBox").Text = "480";
                Click(d, "SaveButton");
            });

            Assert.Equal("640", Saved("/Config/Window/@Width"));
            Assert.Equal("false", Saved("/Config/Window/@TopMost"));
            Assert.Equal(new Size(640, 480), main.Size);
            Assert.False(main.TopMost);
        }

        [Fact]
        public void Abort_ClosesTheDialogAndWritesNothing()
        {
            Size before = main.Size;
            EditConfiguration(d =>
            {
                Find<TextBox>(d, "WidthTextBox").Text = "640";
                Find<TextBox>(d, "HeightTextBox").Text = "480";
                Click(d, "AbortButton");
            });

            Assert.False(File.Exists(Path.Combine(appDataFolder, "q-system.xml")));
            Assert.Equal(before, main.Size);
        }

        [Fact]
        public void GetUrl_FillsBothListsInTheServersOrderAndShowsTheFirstLinksValues()
        {
            EditConfiguration(d =>
            {
                Find<TextBox>(d, "AppCodeTextBox").Text = "demo";
                Click(d, "UpdateButton");

                // Both lists are expected in the order the server sends the items, with the key
                // list paired by index to the Url list.
                Assert.Equal(new[] { "Start", "Report", " ", "Wide" }, Items(d, "ChosenKeyComboBox"));
                Assert.Equal(new[] { "https://www.example.com/start?width=800&height=600&topmost=1",
                    "https://www.example.com/report?width=640&height=480&topmost=0",
                    "https://www.example.com/help", "https://www.example.com/wide?width=1024" }, Items(d, "ChosenUrlComboBox"));
                // The values 800 and 600 and topmost=1 come from the query of the first link,
                // which is the one shown after Get Url.
                Assert.Equal("800", Find<TextBox>(d, "WidthTextBox").Text);
                Assert.Equal("600", Find<TextBox>(d, "HeightTextBox").Text);
                Assert.True(Find<CheckBox>(d, "TopMostCheckBox").Checked);

                // The first link has no width: the default stays rather than the last link's.
                Find<TextBox>(d, "AppCodeTextBox").Text = "shop";
                Click(d, "UpdateButton");
                Assert.Equal("100", Find<TextBox>(d, "WidthTextBox").Text);
                Assert.Equal("700", Find<TextBox>(d, "HeightTextBox").Text);
                Click(d, "AbortButton");
            });
        }

        [Fact]
        public void ChoosingAnotherKey_MovesTheUrlListToItAndSavesThatLink()
        {
            EditConfiguration(d =>
            {
                Find<TextBox>(d, "AppCodeTextBox").Text = "demo";
                Click(d, "UpdateButton");
                Find<ComboBox>(d, "ChosenKeyComboBox").SelectedIndex = 1;

                // Selecting index 1 in the key list is expected to select index 1 in the Url list
                // and to take width, height and topmost=0 from that link.
                Assert.Equal(1, Find<ComboBox>(d, "ChosenUrlComboBox").SelectedIndex);
                Assert.Equal("640", Find<TextBox>(d, "WidthTextBox").Text);
                Assert.Equal("480", Find<TextBox>(d, "HeightTextBox").Text);
                Assert.False(Find<CheckBox>(d, "TopMostCheckBox").Checked);
                Click(d, "SaveButton");
            });

            Assert.Equal("demo", Saved("/Config/AppCode"));
            Assert.Equal("Report", Saved("/Config/Key"));
            Assert.Equal("https://www.example.com/report?width=640&height=480&topmost=0", Saved("/Config/Url"));
            Assert.Equal(new Size(640, 480), main.Size);
        }

        [Fact]
        public void GetUrlWithOverride_KeepsTheValuesTyped()
        {
            EditConfiguration(d =>
            {
                Find<CheckBox>(d, "UseMySettingsCheckBox").Checked = true;
                Find<TextBox>(d, "WidthTextBox").Text = "300";
                Find<TextBox>(d, "HeightTextBox").Text = "200";
                Find<TextBox>(d, "AppCodeTextBox").Text = "demo";
                Click(d, "UpdateButton");

                // The Url list still fills, but with UseMySettings checked the typed width and
                // height stay, and TopMost is not taken from the first link's topmost=1.
                Assert.Equal(4, Items(d, "ChosenUrlComboBox").Length);
                Assert.Equal("300", Find<TextBox>(d, "WidthTextBox").Text);
                Assert.Equal("200", Find<TextBox>(d, "HeightTextBox").Text);
                Assert.False(Find<CheckBox>(d, "TopMostCheckBox").Checked);
                Click(d, "AbortButton");
            });
        }

        [Fact]
        public void ReopeningAfterSave_FillsTheFieldsFromTheFileAndTheListsFromTheServer()
        {
            EditConfiguration(d =>
            {
                Find<CheckBox>(d, "UseMySettingsCheckBox").Checked = true;
                Find<TextBox>(d, "WidthTextBox").Text = "500";
                Find<TextBox>(d, "HeightTextBox").Text = "400";
                Find<CheckBox>(d, "TopMostCheckBox").Checked = true;
                Find<TextBox>(d, "AppCodeTextBox").Text = "shop";
                Click(d, "UpdateButton");
                Click(d, "SaveButton");
            });

            EditConfiguration(d =>
            {
                // The second opening reads AppCode, the window values and UseMySettings from the
                // saved file, while the lists are fetched again for shop.
                Assert.Equal("shop", Find<TextBox>(d, "AppCodeTextBox").Text);
                Assert.Equal("500", Find<TextBox>(d, "WidthTextBox").Text);
                Assert.Equal("400", Find<TextBox>(d, "HeightTextBox").Text);
                Assert.True(Find<CheckBox>(d, "TopMostCheckBox").Checked);
                Assert.True(Find<CheckBox>(d, "UseMySettingsCheckBox").Checked);
                Assert.Equal(new[] { "Orders", "Stock" }, Items(d, "ChosenKeyComboBox"));
                Assert.Equal(new[] { "https://shop.example.com/orders?height=700",
                    "https://shop.example.com/stock?topmost=true&width=900&height=500" }, Items(d, "ChosenUrlComboBox"));
                Click(d, "AbortButton");
            });
        }

        [Fact]
        public void UnknownQcCode_LeavesBothListsEmpty()
        {
            EditConfiguration(d =>
            {
                Find<TextBox>(d, "AppCodeTextBox").Text = "nosuch";
                Click(d, "UpdateButton");

                // For an appcode with no Company entry, the server answers with an empty
                // CompanyLinks, so both lists are expected to stay empty.
                Assert.Empty(Items(d, "ChosenKeyComboBox"));
                Assert.Empty(Items(d, "ChosenUrlComboBox"));
                Click(d, "AbortButton");
            });
        }
    }
}
