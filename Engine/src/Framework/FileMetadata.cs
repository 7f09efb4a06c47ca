/*
 * Binds a property set to a file: the key in the parent collection is only the file name taken
 * from the path, while the full path is kept separately.
 */
using System.ComponentModel;
using System.IO;

#pragma warning disable 1591   // XML Documentation

namespace Engine.Framework
{
    public class FileMetadata : PropertySet
    {
        private string path_;

        public FileMetadata(string path, FileMetadataCollection directory)
            : base(string.IsNullOrEmpty(path) ? path : System.IO.Path.GetFileName(path),
                   directory)
        {
            path_ = path;
        }

        [Browsable(false)]
        public new FileMetadataCollection Parent
        {
            // Null when the parent is some other collection type.
            get { return base.Parent as FileMetadataCollection; }
        }

        [Browsable(false)]
        public string FileName
        {
            get { return Key; }
        }

        [Browsable(false)]
        public string Path
        {
            get { return path_; }
        }
    }
}
