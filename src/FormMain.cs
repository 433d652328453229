/*
 * Provides the main window where a user picks a folder of XAP packages, lists packages to skip and
 * lists DLL name patterns, then rewrites each remaining package without the matching assemblies.
 * Settings live in an XML file beside the executable: FormMain_Load reads them into the controls
 * and FormMain_FormClosing writes them back, storing each list as one semicolon-joined string.
 * Cleaning unpacks every package in turn into one shared temporary folder through MyUtils, deletes
 * matching files along with their AppManifest.xaml entries, prunes emptied folders and repacks
 * over the original file. FormProgress shows one step per package.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Brilanor.XapCleaner
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Settings file path; FormMain_FormClosing saves to it, so it relies on FormMain_Load
        /// having set it first.
        /// </summary>
        private string _configFile;

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // The settings file sits beside the executable with only its extension swapped, e.g.
            // "C:\tools\XapCleaner.exe" gives "C:\tools\XapCleaner.cfg".
            _configFile = Path.ChangeExtension(Application.ExecutablePath, ".cfg");

            if (File.Exists(_configFile))
            {
                XmlDocument cfg = new XmlDocument();
                // With no resolver, external DTDs or entities named in the file are not fetched
                // during Load.
                cfg.XmlResolver = null;
                cfg.Load(_configFile);
                XmlNode rootNode = cfg.DocumentElement;
                if (rootNode != null)
                {
                    XmlNode node = rootNode.SelectSingleNode("xap-path");
                    // A setting is applied only when its element's first child is a text node; a
                    // missing or empty element leaves the control as designed.
                    if (node != null && node.FirstChild != null && node.FirstChild.NodeType == XmlNodeType.Text)
                        edtXapPath.Text = node.FirstChild.Value;

                    node = rootNode.SelectSingleNode("ignore-xaps");
                    if (node != null && node.FirstChild != null && node.FirstChild.NodeType == XmlNodeType.Text)
                    {
                        string value = node.FirstChild.Value;

                        if (!string.IsNullOrEmpty(value))
                        {
                            // Lists are stored joined by ';', so "a.xap;b.xap" becomes two lines,
                            // the reverse of how FormMain_FormClosing writes them.
                            edtIgnoreXaps.Lines = value.Split(';');
                        }
                    }

                    node = rootNode.SelectSingleNode("remove-dlls");
                    if (node != null && node.FirstChild != null && node.FirstChild.NodeType == XmlNodeType.Text)
                    {
                        string value = node.FirstChild.Value;

                        if (!string.IsNullOrEmpty(value))
                        {
                            edtRemoveDlls.Lines = value.Split(';');
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks a '/'-separated path below the root element, reusing existing children and
        /// creating missing ones, then sets the last element's text, e.g. "a/b" on an empty root
        /// gives &lt;a&gt;&lt;b&gt;value&lt;/b&gt;&lt;/a&gt;. An empty path changes nothing, and a
        /// last element whose first child is not text keeps its old content. Needs cfg to have a
        /// root element, which FormMain_FormClosing ensures.
        /// </summary>
        private void SetConfigValue(XmlDocument cfg, string nodePath, string value)
        {
            XmlNode node = cfg.DocumentElement;
            XmlNode tmp = null;
            string[] arr = nodePath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string name in arr)
            {
                tmp = node.SelectSingleNode(name);
                if (tmp == null)
                {
                    tmp = cfg.CreateNode(XmlNodeType.Element, name, string.Empty);
                    node.AppendChild(tmp);
                }
                node = tmp;
            }

            if (tmp != null)
            {
                XmlNode txt = tmp.FirstChild;
                if (txt == null)
                {
                    txt = cfg.CreateTextNode(value);
                    tmp.AppendChild(txt);
                }
                if (txt.NodeType == XmlNodeType.Text) txt.Value = value;
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The existing file is loaded first so any elements besides the three written here are
            // kept.
            XmlDocument cfg = new XmlDocument();
            cfg.XmlResolver = null;
            if (File.Exists(_configFile)) cfg.Load(_configFile);

            XmlNode rootNode = cfg.DocumentElement;
            // With no previous file the document is empty, so it gets an XML declaration naming
            // UTF-8 and a cleaner-config root.
            if (rootNode == null)
            {
                XmlDeclaration xmldecl = cfg.CreateXmlDeclaration("1.0", Encoding.UTF8.BodyName, string.Empty);
                cfg.AppendChild(xmldecl);

                rootNode = cfg.CreateNode(XmlNodeType.Element, "cleaner-config", string.Empty);
                cfg.AppendChild(rootNode);
            }

            SetConfigValue(cfg, "xap-path", edtXapPath.Text);

            StringBuilder sbIgnoreXaps = new StringBuilder();
            foreach (string line in edtIgnoreXaps.Lines)
            {
                // Blank lines are dropped and kept lines trimmed, each prefixed with ';'; the
                // leading ';' is cut off below, so lines " a.xap", "", "b.xap" become
                // "a.xap;b.xap".
                if (line.Trim().Length > 0) sbIgnoreXaps.Append(";" + line.Trim());
            }
            string value = sbIgnoreXaps.ToString();
            if (value.Length > 0) value = value.Substring(1);
            SetConfigValue(cfg, "ignore-xaps", value);

            StringBuilder sbRemoveDlls = new StringBuilder();
            foreach (string line in edtRemoveDlls.Lines)
            {
                if (line.Trim().Length > 0) sbRemoveDlls.Append(";" + line.Trim());
            }
            value = sbRemoveDlls.ToString();
            if (value.Length > 0) value = value.Substring(1);
            SetConfigValue(cfg, "remove-dlls", value);

            cfg.Save(_configFile);
        }

        private void btnXapPath_Click(object sender, EventArgs e)
        {
            // Starting the browser at the typed path lets the user adjust an existing choice.
            fbdXapBrowser.SelectedPath = edtXapPath.Text;

            if (fbdXapBrowser.ShowDialog(this) == DialogResult.OK)
            {
                edtXapPath.Text = fbdXapBrowser.SelectedPath;
            }
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            // Checked before any state changes, so an invalid folder returns without touching the
            // UI.
            if (!Directory.Exists(edtXapPath.Text))
            {
                MessageBox.Show(this, "请选择XAP包所在目录！", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor = Cursors.WaitCursor;

            FormProgress progress = new FormProgress(this);
            string tempRootPath = string.Empty;
            try
            {
                progress.Show(this);
                // Inputs are locked for the whole run so the lists read inside the loops cannot
                // change; the finally block unlocks them.
                edtXapPath.ReadOnly = true;
                edtIgnoreXaps.ReadOnly = true;
                edtRemoveDlls.ReadOnly = true;
                btnXapPath.Enabled = false;
                btnClean.Enabled = false;

                List<string> xapfiles = new List<string>();
                // Only the chosen folder itself is searched for packages, not its subfolders.
                MyUtils.SearchFiles(edtXapPath.Text, "*.xap", false, xapfiles);

                // Matching is by whole names at the end of the path, e.g. "Main.xap" matches
                // "C:\x\Main.xap" but not "C:\x\OldMain.xap", and each ignore line removes at most
                // one package.
                foreach (string igxap in edtIgnoreXaps.Lines)
                {
                    if (igxap.Trim().Length == 0) continue;

                    foreach (string xapfilename in xapfiles)
                    {
                        // Breaking right after Remove ends the enumeration of the list it just
                        // changed.
                        if ((Path.DirectorySeparatorChar + xapfilename).EndsWith(Path.DirectorySeparatorChar + igxap.Trim())) { xapfiles.Remove(xapfilename); break; }
                    }
                }

                progress.SetMaximum(xapfiles.Count);

                // A GUID-named folder under %TEMP% gives each run its own working area.
                tempRootPath = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(tempRootPath);

                // This manifest is loaded for every package, so a package lacking it at its root
                // makes Load throw and ends the run, with the finally block still cleaning up.
                string manifest = Path.Combine(tempRootPath, "AppManifest.xaml");

                foreach (string xapfilename in xapfiles)
                {
                    // Empties the working folder but keeps it, so each package is unpacked into a
                    // clean tree.
                    MyUtils.DeleteDir(tempRootPath, false);
                    MyUtils.UnpackFiles(xapfilename, tempRootPath);

                    List<string> files = new List<string>();

                    foreach (string dllfilter in edtRemoveDlls.Lines)
                    {
                        if (dllfilter.Trim().Length == 0) continue;

                        // Patterns are searched in all subfolders and results are deduplicated, so
                        // a file matched by two patterns is handled once.
                        MyUtils.SearchFiles(tempRootPath, dllfilter.Trim(), true, files);
                    }

                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(manifest);
                    // The children of the root's first child are taken as the part list, each read
                    // below through its Source attribute.
                    XmlNodeList partNodeList = document.DocumentElement.ChildNodes[0].ChildNodes;

                    foreach (string filename in files)
                    {
                        // Turns the extracted path into the manifest's relative form, e.g.
                        // "C:\Temp\abc\sub\Foo.dll" under root "C:\Temp\abc" gives "sub/Foo.dll".
                        // A file is deleted only when a part with exactly that Source exists;
                        // matches without a part stay in the package.
                        string sourceName = filename.Remove(0, tempRootPath.Length + 1).Replace('\\', '/');

                        foreach (XmlNode node in partNodeList)
                        {
                            if (node.Attributes["Source"].Value == sourceName)
                            {
                                node.ParentNode.RemoveChild(node);
                                File.Delete(filename);
                                break;
                            }
                        }
                    }

                    // Saved before repacking so the edited manifest goes into the new package.
                    document.Save(manifest);

                    List<string> dirs = new List<string>();
                    MyUtils.SearchDirs(tempRootPath, true, dirs);

                    // SearchDirs puts each parent before its descendants, so walking backwards
                    // handles the deepest folders first and a parent emptied by removing its
                    // children is deleted in the same pass.
                    for (int i = dirs.Count - 1; i >= 0; i--)
                    {
                        // Only folders with no files and no subfolders left are deleted.
                        if (Directory.GetFiles(dirs[i]).Length == 0 && Directory.GetDirectories(dirs[i]).Length == 0) Directory.Delete(dirs[i], false);
                    }

                    // Replaces the original package with a zip of the working folder's current
                    // contents.
                    MyUtils.PackFiles(xapfilename, tempRootPath);

                    progress.IncValue();
                }
            }
            finally
            {
                // Removes the working folder including its root, also when a package failed
                // partway through.
                if (!string.IsNullOrEmpty(tempRootPath)) MyUtils.DeleteDir(tempRootPath, true);
                edtXapPath.ReadOnly = false;
                edtIgnoreXaps.ReadOnly = false;
                edtRemoveDlls.ReadOnly = false;
                btnXapPath.Enabled = true;
                btnClean.Enabled = true;
                progress.Close();
                Cursor = Cursors.Default;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
