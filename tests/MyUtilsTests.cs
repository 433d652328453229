/*
 * xUnit tests for MyUtils unpacking, folder deletion and file search, each run in a fresh random
 * folder under the system temp path that Dispose removes with its contents. WriteZip builds
 * archives from name and text pairs and is also used by FormMainTests to make xap packages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Brilanor.XapCleaner.Tests
{
    public class MyUtilsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public MyUtilsTests()
        {
            Directory.CreateDirectory(_root);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Writes a zip archive from pairs of entry name and text.
        /// </summary>
        internal static void WriteZip(string path, params string[] namesAndTexts)
        {
            // Arguments alternate entry name and text, so an even count is expected; disposing the
            // stream finishes the archive and closes the file.
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(namesAndTexts[i]));
                    // Text is stored as UTF-8, e.g. "a" becomes one byte.
                    byte[] data = Encoding.UTF8.GetBytes(namesAndTexts[i + 1]);
                    zip.Write(data, 0, data.Length);
                }
            }
        }

        [Fact]
        public void UnpackFilesFailsOnMissingArchive()
        {
            // A missing archive is reported as false rather than thrown.
            Assert.False(MyUtils.UnpackFiles(Path.Combine(_root, "missing.zip"), Path.Combine(_root, "out")));
        }

        [Fact]
        public void UnpackFilesSkipsEntryOutsideTarget()
        {
            string zip = Path.Combine(_root, "a.zip");
            string target = Path.Combine(_root, "out");
            // "../outside.txt" would land in _root beside the out folder, so it must be skipped
            // while the other two entries, including the one in sub/, are extracted.
            WriteZip(zip, "../outside.txt", "x", "a.txt", "a", "sub/b.txt", "b");

            // The result stays true even though one entry was skipped.
            Assert.True(MyUtils.UnpackFiles(zip, target));

            Assert.Equal("a", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            Assert.False(File.Exists(Path.Combine(_root, "outside.txt")));
        }

        [Fact]
        public void DeleteDirEmptiesButKeepsRoot()
        {
            Directory.CreateDirectory(Path.Combine(_root, "sub"));
            File.WriteAllText(Path.Combine(_root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(_root, "sub", "b.txt"), "b");

            // Passing false empties the folder but keeps the folder itself.
            Assert.True(MyUtils.DeleteDir(_root, false));

            Assert.True(Directory.Exists(_root));
            Assert.Empty(Directory.GetFileSystemEntries(_root));
        }

        [Fact]
        public void DeleteDirOnMissingFolderSucceeds()
        {
            // A folder that does not exist counts as deleted.
            Assert.True(MyUtils.DeleteDir(Path.Combine(_root, "missing"), true));
        }

        [Fact]
        public void SearchFilesAddsFileMatchedByTwoMasksOnce()
        {
            File.WriteAllText(Path.Combine(_root, "System.Foo.dll"), "a");
            var files = new List<string>();

            // Both calls share one list and both masks match the same file, so SearchFiles must
            // skip paths already in the list.
            MyUtils.SearchFiles(_root, "System*.dll", false, files);
            MyUtils.SearchFiles(_root, "*.Foo.dll", false, files);

            Assert.Single(files);
        }

        [Fact]
        public void SearchFilesWithoutSubDirSkipsSubfolders()
        {
            Directory.CreateDirectory(Path.Combine(_root, "sub"));
            File.WriteAllText(Path.Combine(_root, "a.dll"), "a");
            File.WriteAllText(Path.Combine(_root, "sub", "b.dll"), "b");
            var files = new List<string>();

            // With false only the top folder is searched, so sub/b.dll is left out; results are
            // full paths.
            MyUtils.SearchFiles(_root, "*.dll", false, files);

            Assert.Equal(new[] { Path.Combine(_root, "a.dll") }, files);
        }
    }
}
