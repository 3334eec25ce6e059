// Stand-in for the Cake3 archive library, which no registry serves (see README.md): the listed
// contents of an archive and the view of them that FileEyes shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cake3
{
    public class ContentType
    {
        public enum SortMetric { Name, Modified, Directory }

        /// <summary>The entry's path in the archive, such as "\docs\a.txt".</summary>
        public readonly string fileName;
        public readonly long size;
        public readonly DateTime modified;

        public ContentType(string fileName, long size, DateTime modified)
        {
            this.fileName = fileName;
            this.size = size;
            this.modified = modified;
        }

        /// <summary>The folder part of fileName, "\" or such as "\docs\".</summary>
        public string folder
        {
            get { return Utils.ExtractFilePath(fileName); }
        }

        public string name
        {
            get { return fileName.Substring(fileName.LastIndexOf('\\') + 1); }
        }
    }

    /// <summary>
    /// The files of an archive. Enumerating it, Count and the indexer give the view: the files of
    /// Directory (with Subdir, of every depth below it) whose names fit Mask and SearchParam, sorted.
    /// </summary>
    public class ContentList : IEnumerable<ContentType>
    {
        private readonly List<ContentType> files;
        private readonly HashSet<string> folders = new HashSet<string>();
        private List<ContentType> view;
        private string directory = "\\";
        private bool subdir = true;
        private string mask = "*";
        private string searchParam = null;
        private bool reverse = false;
        private ContentType.SortMetric sortMetric = ContentType.SortMetric.Name;

        /// <summary>Raised whenever the view changes.</summary>
        public event EventHandler Changed;

        internal ContentList(List<ContentType> files, List<string> folderEntries)
        {
            this.files = files;
            // Every folder on the way to a file counts, as do the archive's own folder entries.
            foreach (string path in files.Select(f => f.fileName).Concat(folderEntries))
            {
                for (int i = path.IndexOf('\\', 1); i > 0; i = path.IndexOf('\\', i + 1))
                    folders.Add(path.Substring(0, i + 1));
            }
            UpdateView();
        }

        public string Directory
        {
            get { return directory; }
            set { directory = value; UpdateView(); }
        }

        public bool Subdir
        {
            get { return subdir; }
            set { subdir = value; UpdateView(); }
        }

        public string Mask
        {
            get { return mask; }
            set { mask = value; UpdateView(); }
        }

        /// <summary>Text that the names must hold; null for no search.</summary>
        public string SearchParam
        {
            get { return searchParam; }
            set { searchParam = value; UpdateView(); }
        }

        public bool Reverse
        {
            get { return reverse; }
            set { reverse = value; UpdateView(); }
        }

        public int Count
        {
            get { return view.Count; }
        }

        public ContentType this[int index]
        {
            get { return view[index]; }
        }

        public void Sort(ContentType.SortMetric metric)
        {
            sortMetric = metric;
            UpdateView();
        }

        /// <summary>The names of the root's direct subfolders.</summary>
        public List<string> GetSubdirectoryList()
        {
            return GetSubdirectoryList("\\");
        }

        /// <summary>The names of the direct subfolders of dir, such as "\docs\".</summary>
        public List<string> GetSubdirectoryList(string dir)
        {
            return folders.Where(f => f.Length > dir.Length && f.StartsWith(dir, StringComparison.OrdinalIgnoreCase)
                    && f.IndexOf('\\', dir.Length) == f.Length - 1)
                .Select(f => f.Substring(dir.Length, f.Length - dir.Length - 1))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
        }

        public IEnumerator<ContentType> GetEnumerator()
        {
            return view.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void UpdateView()
        {
            IEnumerable<ContentType> found = files.Where(f =>
                (subdir ? f.fileName.StartsWith(directory, StringComparison.OrdinalIgnoreCase)
                        : string.Equals(f.folder, directory, StringComparison.OrdinalIgnoreCase))
                && Utils.MatchMask(f.name, mask)
                && (searchParam == null || f.name.IndexOf(searchParam, StringComparison.OrdinalIgnoreCase) >= 0));
            switch (sortMetric)
            {
                case ContentType.SortMetric.Name:
                    found = found.OrderBy(f => f.name, StringComparer.OrdinalIgnoreCase);
                    break;
                case ContentType.SortMetric.Modified:
                    found = found.OrderBy(f => f.modified);
                    break;
                default:
                    found = found.OrderBy(f => f.folder, StringComparer.OrdinalIgnoreCase).ThenBy(f => f.name, StringComparer.OrdinalIgnoreCase);
                    break;
            }
            view = found.ToList();
            if (reverse)
                view.Reverse();
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
