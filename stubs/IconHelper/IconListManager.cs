// Stand-in for Etier.IconHelper, which no registry serves (see README.md). Written from frmBlank's
// calls: it gives the favourites list one icon for each file extension.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Etier.IconHelper
{
    public class IconListManager
    {
        private readonly ImageList smallImageList;
        private readonly ImageList largeImageList;
        private readonly Dictionary<string, int> extensionIndex = new Dictionary<string, int>();

        public IconListManager(ImageList smallImageList, ImageList largeImageList)
        {
            this.smallImageList = smallImageList;
            this.largeImageList = largeImageList;
        }

        /// <summary>
        /// Adds the file's icon to both lists, once for each extension, and returns its index in
        /// them. A file that is gone gets the application icon for its extension.
        /// </summary>
        public int AddFileIcon(string filePath)
        {
            string extension = Path.GetExtension(filePath).ToLowerInvariant();
            int index;
            if (!extensionIndex.TryGetValue(extension, out index))
            {
                Icon icon = File.Exists(filePath) ? Icon.ExtractAssociatedIcon(filePath) : SystemIcons.Application;
                index = smallImageList.Images.Count;
                smallImageList.Images.Add(icon);
                largeImageList.Images.Add(icon);
                extensionIndex.Add(extension, index);
            }
            return index;
        }
    }
}
