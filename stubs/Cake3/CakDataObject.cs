// Stand-in for the Cake3 archive library, which no registry serves (see README.md): dragging
// entries out of an archive, and extracting on a worker thread.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Cake3
{
    /// <summary>
    /// Drag data for archive entries. The entries named are extracted under tempPath before a drop
    /// target reads the file list.
    /// </summary>
    public class CakDataObject : DataObject
    {
        private readonly string archiveName;
        private readonly string[] files;
        private readonly string password;
        private bool extracted = false;

        /// <summary>A new temporary folder, without a trailing slash.</summary>
        public readonly string tempPath;

        /// <param name="files">Archive paths, such as "\a.txt", or "\docs\*" for all below a folder.</param>
        public CakDataObject(string archiveName, string[] files, string password)
        {
            this.archiveName = archiveName;
            this.files = files;
            this.password = password;
            tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempPath);
        }

        /// <param name="dir">An archive folder, such as "\docs\".</param>
        public CakDataObject(string archiveName, string dir, string password)
            : this(archiveName, new string[] { Utils.AppendSlash(dir) + "*" }, password)
        {
        }

        /// <summary>Where each named entry is under tempPath; a folder's path for "\docs\*".</summary>
        public string[] TempFilenameList()
        {
            return files.Select(f => Utils.RemoveSlash(tempPath + f.TrimEnd('*'))).ToArray();
        }

        public override object GetData(string format)
        {
            return GetData(format, true);
        }

        public override object GetData(string format, bool autoConvert)
        {
            if (format == DataFormats.FileDrop && !extracted)
            {
                extracted = true;
                ExtractOptions options = new ExtractOptions(archiveName, tempPath, files, true, true);
                options.password = password;
                new Cakdir3(archiveName, "").Extract(options);
            }
            return base.GetData(format, autoConvert);
        }
    }
}

namespace Cake3.Queue
{
    /// <summary>An extraction that runs on a worker thread; its events come from that thread.</summary>
    public class CakdirWorkItem
    {
        private readonly ExtractOptions options;
        private readonly Cakdir3 cakdir;

        public CakdirWorkItem(ExtractOptions options)
        {
            this.options = options;
            cakdir = new Cakdir3(options.archiveName, "");
        }

        public event MessageEventHandler OnMessage
        {
            add { cakdir.OnMessage += value; }
            remove { cakdir.OnMessage -= value; }
        }

        public event ProgressEventHandler OnProgress
        {
            add { cakdir.OnProgress += value; }
            remove { cakdir.OnProgress -= value; }
        }

        public event EventHandler OnStartWorking
        {
            add { cakdir.OnStartWorking += value; }
            remove { cakdir.OnStartWorking -= value; }
        }

        public event EventHandler OnStopWorking
        {
            add { cakdir.OnStopWorking += value; }
            remove { cakdir.OnStopWorking -= value; }
        }

        public void Start()
        {
            Thread worker = new Thread(delegate() { cakdir.Extract(options); });
            worker.IsBackground = true;
            worker.Start();
        }
    }
}
