/*
 * File helpers for the cleaner: recursive deletion, file and folder searches that append to
 * caller-supplied lists, and zip extraction and creation through SharpZipLib. FormMain uses
 * DeleteDir to empty and finally remove its working folder, the searches to gather packages,
 * assemblies and folders, and UnpackFiles with PackFiles to turn a package into a folder tree and
 * back. Both zip helpers catch every exception and report failure as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Brilanor.XapCleaner
{
    /// <summary>
    /// 我的工具类, 提供相关文件相关的处理
    /// </summary>
    public static class MyUtils
    {
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="rootPath">目录路径</param>
        /// <param name="deleteRoot">是否删除的根目录</param>
        /// <returns>删除成功或失败</returns>
        public static bool DeleteDir(string rootPath, bool deleteRoot)
        {
            // Failures on single items are recorded instead of thrown so the rest of the tree is
            // still processed; the result is true only if every deletion succeeded, and a missing
            // rootPath counts as success.
            bool result = true;

            if (Directory.Exists(rootPath))
            {
                string[] files = Directory.GetFiles(rootPath);

                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                        result = false;
                    }
                }

                string[] dirs = Directory.GetDirectories(rootPath);
                foreach (string dir in dirs)
                {
                    // Subfolders are always removed with their own root, so deleteRoot=false keeps
                    // just the top folder, left empty; calling DeleteDir before '&&' means an
                    // earlier failure never skips a subfolder.
                    result = DeleteDir(dir, true) && result;
                }

                if (deleteRoot)
                {
                    try
                    {
                        Directory.Delete(rootPath);
                    }
                    catch
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Appends matches of mask in sPath, and in every subfolder depth-first when includeSubDir
        /// is set, skipping paths already in files, so repeated calls with overlapping masks build
        /// one list without duplicates.
        /// </summary>
        public static void SearchFiles(string sPath, string mask, bool includeSubDir, List<string> files)
        {
            string[] foundFiles = Directory.GetFiles(sPath, mask);

            for (int i = 0; i < foundFiles.Length; i++)
            {
                if (!files.Contains(foundFiles[i]))
                    files.Add(foundFiles[i]);
            }

            if (includeSubDir)
            {
                string[] subDirs = Directory.GetDirectories(sPath);

                for (int i = 0; i < subDirs.Length; i++)
                    SearchFiles(subDirs[i], mask, true, files);
            }
        }

        /// <summary>
        /// Each folder is added before its own subfolders are searched, so a parent always precedes
        /// its descendants in dirs.
        /// </summary>
        public static void SearchDirs(string sPath, bool includeSubDir, List<string> dirs)
        {
            string[] subDirs = Directory.GetDirectories(sPath);

            for (int i = 0; i < subDirs.Length; i++)
            {
                dirs.Add(subDirs[i]);

                if (includeSubDir)
                {
                    SearchDirs(subDirs[i], true, dirs);
                }
            }
        }

        /// <summary>
        /// 解压Zip文件到指定的目录
        /// </summary>
        /// <param name="file">文件</param>
        /// <param name="directory">需要解压到的目录</param>
        /// <returns>解压成功或失败</returns>
        public static bool UnpackFiles(string file, string directory)
        {
            try
            {
                if (!File.Exists(file)) return false;

                // Normalised to backslashes with a trailing separator so entry names can be
                // appended directly to form paths.
                directory = directory.Replace("/", "\\");
                if (!directory.EndsWith("\\")) directory += "\\";

                if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);

                string fullDirectory = Path.GetFullPath(directory);

                using (var sin = new ZipInputStream(File.OpenRead(file)))
                {
                    ZipEntry entry;
                    while ((entry = sin.GetNextEntry()) != null)
                    {
                        string targetPath = Path.GetFullPath(directory + entry.Name);
                        // Entries whose resolved path does not begin with the target folder, such
                        // as a name starting with "..\", are skipped and not written.
                        if (!targetPath.StartsWith(fullDirectory, StringComparison.OrdinalIgnoreCase)) continue;

                        string directoryName = Path.GetDirectoryName(entry.Name);
                        string fileName = Path.GetFileName(entry.Name);

                        // Folders named by entries are created even for folder-only entries, so
                        // empty folders survive extraction.
                        if (directoryName != string.Empty) Directory.CreateDirectory(directory + directoryName);
                        if (fileName != string.Empty)
                        {
                            using (var sout = File.Create(targetPath))
                            {
                                int size = 2048;
                                byte[] data = new byte[size];
                                while (true)
                                {
                                    // Copies the current entry in 2048-byte chunks until Read
                                    // returns 0 at that entry's end.
                                    size = sin.Read(data, 0, data.Length);
                                    if (size > 0) sout.Write(data, 0, size);
                                    else break;
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 压缩 /Folder/Subfiles-ect到 Folder.zip中
        /// 这个方法能够压缩带有子文件夹的文件夹
        /// </summary>
        /// <param name="filename">Folder.zip</param>
        /// <param name="directory">/Folder/，需要压缩的目录</param>
        /// <returns>压缩成功或失败</returns>
        public static bool PackFiles(string filename, string directory)
        {
            try
            {
                directory = directory.Replace("/", "\\");
                if (!directory.EndsWith("\\")) directory += "\\";

                if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
                // The old archive is deleted first so the new zip replaces it instead of adding to
                // it.
                if (File.Exists(filename)) File.Delete(filename);

                FastZip fzip = new FastZip();
                fzip.CreateEmptyDirectories = true;

                // Packs the folder recursively, empty folders included, with entry names relative
                // to the folder as UnpackFiles laid them out.
                fzip.CreateZip(filename, directory, true, "");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
