// Stand-in for the Cake3 archive library, which no registry serves (see README.md). Written from
// FileEyes' calls; the archive work is handed on to the SharpCompress package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SharpCompress.Archives;
using SharpCompress.Archives.GZip;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace Cake3
{
    public delegate void MessageEventHandler(object sender, MessageEventArgs e);
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message) { Message = message; }
        public string Message { get; private set; }
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int percent) { Percent = percent; }
        /// <summary>0 to 100.</summary>
        public int Percent { get; private set; }
    }

    public class ExtractOptions
    {
        public string archiveName;
        public string extractTo;
        /// <summary>Wildcards on the entries' archive paths, such as "*" or "\docs\*".</summary>
        public string[] mask;
        /// <summary>True keeps the archive's folders under extractTo.</summary>
        public bool subdir;
        public bool overwrite;
        public string password = "";

        public ExtractOptions(string archiveName, string extractTo, string[] mask, bool subdir, bool overwrite)
        {
            this.archiveName = archiveName;
            this.extractTo = extractTo;
            this.mask = mask;
            this.subdir = subdir;
            this.overwrite = overwrite;
        }
    }

    public class AddOptions
    {
        public enum folderMode { FOLDER_MODE_RESPECTHIERARCHY }

        public folderMode addFolder = folderMode.FOLDER_MODE_RESPECTHIERARCHY;
        /// <summary>Added paths keep their names relative to this folder.</summary>
        public string baseFolder = "";
        /// <summary>Files to add; a path ending in "*" stands for all files below that folder.</summary>
        public string[] addFile = new string[0];
    }

    /// <summary>
    /// One archive. Paths inside it are written with backslashes: the root is "\", a folder "\docs\".
    /// </summary>
    public class Cakdir3
    {
        /// <summary>Each format it reads: the filter's description, the archiver's name and its patterns.</summary>
        private static readonly string[][] formats =
        {
            new string[] { "All archives", "", "*.zip;*.7z;*.rar;*.tar;*.gz;*.tgz" },
            new string[] { "Zip archives", "zip", "*.zip" },
            new string[] { "7-Zip archives", "7z", "*.7z" },
            new string[] { "RAR archives", "rar", "*.rar" },
            new string[] { "Tar archives", "tar", "*.tar" },
            new string[] { "GZip archives", "gz", "*.gz;*.tgz" },
        };

        private readonly string archiver;

        public event MessageEventHandler OnMessage;
        public event ProgressEventHandler OnProgress;
        public event EventHandler OnStartWorking;
        public event EventHandler OnStopWorking;

        /// <param name="archiver">The format's name, or empty to take it from the extension.</param>
        public Cakdir3(string archiveName, string archiver)
        {
            ArchiveName = archiveName;
            this.archiver = archiver != "" ? archiver : Path.GetExtension(archiveName).TrimStart('.').ToLowerInvariant();
            ExtractOptions = new ExtractOptions(archiveName, "", new string[] { "*" }, true, true);
            AddOptions = new AddOptions();
            Archive_Contents = new ContentList(new List<ContentType>(), new List<string>());
        }

        public string ArchiveName { get; private set; }
        public ContentList Archive_Contents { get; private set; }
        public ExtractOptions ExtractOptions { get; private set; }
        public AddOptions AddOptions { get; private set; }

        /// <summary>The archive could be read by the last List.</summary>
        public bool CanExtract { get; private set; }

        /// <summary>Only zip archives can be written.</summary>
        public bool CanAdd
        {
            get { return CanExtract && archiver == "zip"; }
        }

        /// <summary>The open dialog's filter; description[i] names the archiver of filter entry i.</summary>
        public static string OpenFilter(out string[] description)
        {
            description = formats.Select(f => f[1]).ToArray();
            return string.Join("|", formats.Select(f => f[0] + " (" + f[2] + ")|" + f[2]).ToArray());
        }

        /// <summary>Reads the entries whose names fit mask into a new Archive_Contents.</summary>
        public void List(string mask)
        {
            List<ContentType> files = new List<ContentType>();
            List<string> folders = new List<string>();
            try
            {
                ForEachEntry(ArchiveName, ExtractOptions.password, delegate(IEntry entry, Action<string, ExtractionOptions> write)
                {
                    if (entry.IsDirectory)
                    {
                        folders.Add(Utils.AppendSlash(PathOf(entry)));
                        return;
                    }
                    ContentType file = new ContentType(PathOf(entry), entry.Size, entry.LastModifiedTime ?? DateTime.MinValue);
                    if (Utils.MatchMask(file.name, mask))
                        files.Add(file);
                });
                CanExtract = true;
            }
            catch (Exception)
            {
                // An archive that can't be read lists nothing and can't be extracted.
                CanExtract = false;
            }
            Archive_Contents = new ContentList(files, folders);
        }

        /// <summary>
        /// Adds each AddOptions.addFile path to the zip archive under dir, its name kept relative to
        /// AddOptions.baseFolder. Paths may use "\" or "/".
        /// </summary>
        public void AddToFolder(string dir)
        {
            string folder = dir.Replace('\\', '/').Trim('/');
            string baseFolder = AddOptions.baseFolder.Replace('\\', '/');
            string tempName = ArchiveName + ".tmp";
            using (ZipArchive archive = ZipArchive.Open(ArchiveName))
            {
                foreach (string added in AddOptions.addFile)
                {
                    string path = added.Replace('\\', '/');
                    string[] files = path.EndsWith("*")
                        ? Directory.GetFiles(path.TrimEnd('*').TrimEnd('/'), "*", SearchOption.AllDirectories)
                        : new string[] { path };
                    foreach (string file in files)
                    {
                        string name = file.StartsWith(baseFolder) ? file.Substring(baseFolder.Length) : Path.GetFileName(file);
                        string key = (folder == "" ? "" : folder + "/") + name.TrimStart('/');
                        ZipArchiveEntry old = archive.Entries.FirstOrDefault(e => e.Key == key);
                        if (old != null)
                            archive.RemoveEntry(old);
                        archive.AddEntry(key, file);
                    }
                }
                archive.SaveTo(tempName, CompressionType.Deflate);
            }
            File.Copy(tempName, ArchiveName, true);
            File.Delete(tempName);
        }

        /// <summary>
        /// Extracts the entries whose paths fit the options' mask, raising OnStartWorking, a message
        /// for each entry, progress, then OnStopWorking.
        /// </summary>
        internal void Extract(ExtractOptions options)
        {
            if (OnStartWorking != null)
                OnStartWorking(this, EventArgs.Empty);
            try
            {
                Func<IEntry, bool> wanted = e => !e.IsDirectory && options.mask.Any(m => Utils.MatchMask(PathOf(e), m));
                int count = 0, done = 0;
                // A forward-only reader can't count ahead, so a first pass counts for the progress.
                ForEachEntry(options.archiveName, options.password, delegate(IEntry entry, Action<string, ExtractionOptions> write)
                {
                    if (wanted(entry))
                        count++;
                });
                ExtractionOptions extraction = new ExtractionOptions { ExtractFullPath = options.subdir, Overwrite = options.overwrite };
                Directory.CreateDirectory(options.extractTo);
                ForEachEntry(options.archiveName, options.password, delegate(IEntry entry, Action<string, ExtractionOptions> write)
                {
                    if (!wanted(entry))
                        return;
                    Message("Extracting " + PathOf(entry));
                    write(options.extractTo, extraction);
                    done++;
                    if (OnProgress != null)
                        OnProgress(this, new ProgressEventArgs(100 * done / count));
                });
            }
            catch (Exception ex)
            {
                Message(ex.Message);
            }
            if (OnStopWorking != null)
                OnStopWorking(this, EventArgs.Empty);
        }

        private void Message(string message)
        {
            if (OnMessage != null)
                OnMessage(this, new MessageEventArgs(message));
        }

        /// <summary>
        /// Calls each with every entry and what extracts it to a folder. A gzip-compressed tar is
        /// read forward-only by ReaderFactory: ArchiveFactory sees only the gzip around it.
        /// </summary>
        private static void ForEachEntry(string archiveName, string password, Action<IEntry, Action<string, ExtractionOptions>> each)
        {
            ReaderOptions options = new ReaderOptions { Password = password == "" ? null : password };
            if (GZipArchive.IsGZipFile(archiveName))
            {
                using (Stream stream = File.OpenRead(archiveName))
                using (IReader reader = ReaderFactory.Open(stream, options))
                {
                    if (reader.ArchiveType == ArchiveType.Tar)
                    {
                        while (reader.MoveToNextEntry())
                            each(reader.Entry, reader.WriteEntryToDirectory);
                        return;
                    }
                }
            }
            using (IArchive archive = ArchiveFactory.Open(archiveName, options))
            {
                foreach (IArchiveEntry entry in archive.Entries)
                    each(entry, entry.WriteToDirectory);
            }
        }

        /// <summary>The entry's path in the archive, such as "\docs\a.txt".</summary>
        private static string PathOf(IEntry entry)
        {
            string key = entry.Key.Replace('/', '\\');
            // A tar made from "." names its entries such as "./docs/a.txt".
            if (key.StartsWith(".\\"))
                key = key.Substring(2);
            return "\\" + key.Trim('\\');
        }
    }

    public static class Utils
    {
        public static string AppendSlash(string path)
        {
            return path.EndsWith("\\") ? path : path + "\\";
        }

        public static string RemoveSlash(string path)
        {
            return path.TrimEnd('\\');
        }

        /// <summary>The folder part of a path, up to and with its last "\" or "/".</summary>
        public static string ExtractFilePath(string path)
        {
            return path.Substring(0, path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        public static bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>Wildcard match, "*" for any run and "?" for one character, ignoring case.</summary>
        internal static bool MatchMask(string text, string mask)
        {
            string pattern = "^" + Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
