/*
 * xUnit tests that open FormMain, set its text boxes found by control name, press its buttons, and
 * then check the settings file beside the running executable and, for the Clean button, the
 * rewritten xap archives. xUnit builds a new test class instance, and so a new form, for each
 * test. The constructor snapshots the .cfg file and Dispose restores or deletes it, so tests may
 * overwrite it freely. The start test runs the program's Main through reflection and closes the
 * window from an Application.Idle handler so that the call can return. Parallel runs are turned
 * off because the tests share the settings file, the UI and the TEMP variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// The forms share one UI and the Clean test points TEMP at a folder of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brilanor.XapCleaner.Tests
{
    /// <summary>
    /// Drives the real FormMain through its designer-wired controls. The settings file beside the
    /// test host is put back as it was after each test.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// The settings path is the executable path with its extension swapped for .cfg, e.g.
        /// host.exe becomes host.cfg in the same folder.
        /// </summary>
        private readonly string _configFile = Path.ChangeExtension(Application.ExecutablePath, ".cfg");
        private readonly byte[] _savedConfig;
        private readonly FormMain _form = new FormMain();

        public FormMainTests()
        {
            // Null records that no file existed, so Dispose deletes whatever the test wrote
            // instead of restoring old bytes.
            _savedConfig = File.Exists(_configFile) ? File.ReadAllBytes(_configFile) : null;
        }

        public void Dispose()
        {
            _form.Dispose();
            if (_savedConfig != null) File.WriteAllBytes(_configFile, _savedConfig);
            else File.Delete(_configFile);
        }

        /// <summary>
        /// The search includes nested controls, and Single throws when the name matches no control
        /// or several, so a renamed control fails the test at once.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            return (T)_form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void StartOpensMainWindowAndCloseCreatesSettings()
        {
            // Removing the file first means the later load can only succeed if closing the window
            // wrote a new one.
            File.Delete(_configFile);
            bool opened = false;
            // Main blocks in its message loop, so the check runs on Idle: it does nothing until a
            // visible FormMain exists, then records it and closes it so the call to Main can
            // return.
            EventHandler idle = (s, e) =>
            {
                FormMain main = Application.OpenForms.OfType<FormMain>().FirstOrDefault(f => f.Visible);
                if (main == null) return;
                opened = true;
                main.Close();
            };
            Application.Idle += idle;
            try
            {
                // Program.Main is static and non-public, so it is reached by reflection; the null
                // argument list fits a parameterless Main.
                typeof(FormMain).Assembly.GetType("Brilanor.XapCleaner.Program")
                    .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            }
            finally
            {
                // Unsubscribing in finally keeps the handler from firing in later tests even when
                // Main throws.
                Application.Idle -= idle;
            }

            Assert.True(opened);
            XmlDocument cfg = new XmlDocument();
            cfg.Load(_configFile);
            Assert.Equal("cleaner-config", cfg.DocumentElement.Name);
        }

        [Fact]
        public void LoadFillsFieldsFromSettings()
        {
            // The ignore list is stored as one semicolon-separated string, and the form is
            // expected to split it into one text line per name.
            File.WriteAllText(_configFile, "<cleaner-config><xap-path>/xaps</xap-path>"
                + "<ignore-xaps>a.xap;b.xap</ignore-xaps><remove-dlls>System*.dll</remove-dlls></cleaner-config>");

            // Showing the form runs its load step, which reads the settings file written above.
            _form.Show();

            Assert.Equal("/xaps", Find<TextBox>("edtXapPath").Text);
            Assert.Equal(new[] { "a.xap", "b.xap" }, Find<TextBox>("edtIgnoreXaps").Lines);
            Assert.Equal(new[] { "System*.dll" }, Find<TextBox>("edtRemoveDlls").Lines);
        }

        [Fact]
        public void ExitClosesAndSavesTrimmedFields()
        {
            // The unrelated element checks that saving keeps settings the form does not edit.
            File.WriteAllText(_configFile, "<cleaner-config><other>kept</other></cleaner-config>");
            _form.Show();
            Find<TextBox>("edtXapPath").Text = "/xaps";
            // Lines " a.xap ", "" and "b.xap" are expected to save as "a.xap;b.xap", with spaces
            // trimmed and the empty line dropped.
            Find<TextBox>("edtIgnoreXaps").Lines = new[] { " a.xap ", "", "b.xap" };
            Find<TextBox>("edtRemoveDlls").Lines = new[] { "System*.dll " };

            Find<Button>("btnExit").PerformClick();

            // A shown modeless form is disposed when closed, so this proves the exit button closed
            // it.
            Assert.True(_form.IsDisposed);
            XmlDocument cfg = new XmlDocument();
            cfg.Load(_configFile);
            Assert.Equal("/xaps", cfg.SelectSingleNode("/cleaner-config/xap-path").InnerText);
            Assert.Equal("a.xap;b.xap", cfg.SelectSingleNode("/cleaner-config/ignore-xaps").InnerText);
            Assert.Equal("System*.dll", cfg.SelectSingleNode("/cleaner-config/remove-dlls").InnerText);
            Assert.Equal("kept", cfg.SelectSingleNode("/cleaner-config/other").InnerText);
        }

        [Fact]
        public void CleanRemovesListedAssembliesAndSkipsIgnoredPackage()
        {
            // The unique root is taken from the temp path before TEMP is redirected, and the
            // finally block deletes all of it.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string xaps = Path.Combine(root, "xaps");
            string temp = Path.Combine(root, "temp");
            Directory.CreateDirectory(xaps);
            Directory.CreateDirectory(temp);
            string oldTemp = Environment.GetEnvironmentVariable("TEMP");
            try
            {
                foreach (string name in new[] { "One.xap", "Two.xap", "Keep.xap" })
                {
                    // Each package lists App.dll and two System assemblies in its manifest, one of
                    // them under zh/; System.Unlisted.dll matches the mask but is not listed.
                    MyUtilsTests.WriteZip(Path.Combine(xaps, name),
                        "AppManifest.xaml", "<Deployment xmlns=\"http://schemas.microsoft.com/client/2007/deployment\"><Deployment.Parts>"
                            + "<AssemblyPart Source=\"App.dll\" /><AssemblyPart Source=\"System.Foo.dll\" />"
                            + "<AssemblyPart Source=\"zh/System.Bar.dll\" /></Deployment.Parts></Deployment>",
                        "App.dll", "a", "System.Foo.dll", "f", "zh/System.Bar.dll", "b",
                        "System.Unlisted.dll", "u", "Assets/Images/logo.png", "p");
                }
                // The original bytes let the test prove that the ignored package is left exactly
                // as it was.
                byte[] ignored = File.ReadAllBytes(Path.Combine(xaps, "Keep.xap"));
                // Pointing TEMP at a private folder lets the test check that Clean leaves no
                // working files behind.
                Environment.SetEnvironmentVariable("TEMP", temp);
                _form.Show();
                Find<TextBox>("edtXapPath").Text = xaps;
                Find<TextBox>("edtIgnoreXaps").Lines = new[] { "Keep.xap" };
                Find<TextBox>("edtRemoveDlls").Lines = new[] { "System*.dll" };

                Find<Button>("btnClean").PerformClick();

                Assert.Empty(Directory.GetFileSystemEntries(temp));
                Assert.Equal(ignored, File.ReadAllBytes(Path.Combine(xaps, "Keep.xap")));
                foreach (string name in new[] { "One.xap", "Two.xap" })
                {
                    using (ZipFile zip = new ZipFile(Path.Combine(xaps, name)))
                    {
                        string[] entries = zip.Cast<ZipEntry>().Select(e => e.Name).ToArray();
                        // Folder entries ending in "/" are filtered out and names are sorted
                        // ordinally, so archive order does not matter; the expected list keeps
                        // System.Unlisted.dll while both listed System assemblies are gone.
                        Assert.Equal(new[] { "App.dll", "AppManifest.xaml", "Assets/Images/logo.png", "System.Unlisted.dll" },
                            entries.Where(e => !e.EndsWith("/")).OrderBy(e => e, StringComparer.Ordinal));
                        // Neither the removed file nor its zh folder may remain.
                        Assert.DoesNotContain(entries, e => e.StartsWith("zh"));

                        XmlDocument manifest = new XmlDocument();
                        manifest.Load(zip.GetInputStream(zip.GetEntry("AppManifest.xaml")));
                        // The rewritten manifest must drop the AssemblyPart entries of the removed
                        // files.
                        Assert.Equal(new[] { "App.dll" },
                            manifest.GetElementsByTagName("AssemblyPart").Cast<XmlElement>().Select(e => e.GetAttribute("Source")));
                    }
                }
            }
            finally
            {
                // TEMP is restored before the folder it pointed into is deleted.
                Environment.SetEnvironmentVariable("TEMP", oldTemp);
                Directory.Delete(root, true);
            }
        }
    }
}
