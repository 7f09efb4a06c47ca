namespace Engine.Framework {
    using Engine.FileSystem;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Used to archive a directory to a .dpk file.
    /// </summary>
    public sealed class GameArchiveWorker : BackgroundWorker {
        private static readonly string archiveExtension_ = ".dpk";
        private string directory_;
        private string archiveName_;
        private string archivePath_;
        private Regex[] excludeRegex_;
        private long totalSize_;

        /// <summary>
        /// Creates a new GameArchiveWorker.
        /// </summary>
        /// <param name="directory">Directory containing the game files.</param>
        /// <param name="archiveName">Name of the archive file, without extension.</param>
        /// <param name="excludePatterns">Exclude patterns, for files (wildcards are allowed).</param>
        public GameArchiveWorker(string directory, string archiveName, string[] excludePatterns) {
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            // Separators are normalized here so that the prefix test in GetRelativePath matches
            // full file paths.
            this.directory_ = Path.GetFullPath(directory.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
            this.archiveName_ = archiveName;
            this.archivePath_ = Path.Combine(this.directory_, this.archiveName_ + ArchiveExtension);
            
            if ((excludePatterns != null) && (excludePatterns.Length > 0)) {
                this.excludeRegex_ = new Regex[excludePatterns.Length];
                for (int i = 0; i < excludePatterns.Length; i++) {
                    this.excludeRegex_[i] = PatternToRegex(excludePatterns[i]);
                }
            }
            // The total uses the same hidden, excluded and destination-directory filters as
            // StoreDirectory, which keeps the progress numbers consistent.
            this.totalSize_ = CalculateTotalSize(new DirectoryInfo(this.directory_));

            // Make this archive svn:ignore'd.
            Subversion.Ignore(this.archivePath_);
        }

        /// <summary>
        /// Gets the archive extension, including the dot.
        /// </summary>
        public static string ArchiveExtension {
            get {
                return archiveExtension_;
            }
        }

        /// <summary>
        /// Get the directory containing the game archive.
        /// </summary>
        public string Directory {
            get {
                return this.directory_;
            }
        }

        /// <summary>
        /// Gets the name of the archive file, without extension.
        /// </summary>
        public string ArchiveName {
            get {
                return this.archiveName_;
            }
        }

        /// <summary>
        /// Gets the path of the archive file.
        /// </summary>
        public string ArchivePath {
            get {
                return this.archivePath_;
            }
        }

        /// <summary>
        /// This occurs when the archive consumer calls RunWorkerAsync
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e) {
            try {
                using (new DpkFileSystem("dpk", this.archivePath_, FileAccess.Write)) {
                    long processedSize = 0;
                    if (!StoreDirectory(new DirectoryInfo(this.directory_), new Dictionary<string, bool>(AssetBuilder.StringComparer), ref processedSize, this.totalSize_)) {
                        // StoreDirectory returns false only when cancellation was requested.
                        e.Cancel = true;
                    }
                }

                // If the process is cancelled, delete the archive (it's incomplete).
                if (e.Cancel) {
                    try {
                        File.Delete(this.archivePath_);
                    } catch (SystemException) {
                    }
                } else {
                    ReportProgress(100, null);
                }
            } catch (SystemException) {
                try {
                    File.Delete(this.archivePath_);
                } catch (SystemException) {
                }

                // The partial archive is removed before the exception reaches the
                // RunWorkerCompleted handler.
                throw;
            } catch (ApplicationException) {
                try {
                    File.Delete(this.archivePath_);
                } catch (SystemException) {
                }

                throw;
            }
        }

        /// <summary>
        /// Calculates the total size of the files to be stored.
        /// </summary>
        private long CalculateTotalSize(DirectoryInfo dirInfo) {
            long totalSize = 0;
           // Count files in this directory.
            foreach (FileInfo fileInfo in dirInfo.GetFiles()) {
                // Skip hidden or excluded files.
                if ((fileInfo.Name[0] == '.') || !CanStoreFile(fileInfo)) {
                    continue;
                }

                totalSize += fileInfo.Length;
            }
            // Count files in subdirectories.
            foreach (DirectoryInfo directoryInfo in dirInfo.GetDirectories()) {
                // Skip hidden or excluded directories.
                if ((directoryInfo.Name[0] == '.') || !CanStoreDirectory(directoryInfo)) {
                    continue;
                }

                totalSize += CalculateTotalSize(directoryInfo);
            }

            return totalSize;
        }

        /// <summary>
        /// Gets a value indicating if a directory can be stored in the archive.
        /// </summary>
        private bool CanStoreDirectory(DirectoryInfo directoryInfo) {
            // Directories with this name are skipped at every depth, not only at the root.
            return (string.Compare(directoryInfo.Name, AssetBuilder.DestinationDirectoryName, AssetBuilder.StringComparison) != 0);
        }

        /// <summary>
        /// Stores an entire directory in the archive.
        /// </summary>
        private bool StoreDirectory(DirectoryInfo dirInfo, Dictionary<string, bool> processedFiles, ref long processedSize, long totalSize) {
            FileMetadataCollection directory = FileMetadataCollection.LoadIfExist(dirInfo.FullName);
            
            // Store files in this directory.
            FileInfo[] dirFiles = dirInfo.GetFiles();
            // The files are sorted so that two runs over the same tree write entries in the same
            // order.
            Array.Sort<FileInfo>(dirFiles, new Comparison<FileInfo>(delegate(FileInfo x, FileInfo y) {
                return string.Compare(x.Name, y.Name, AssetBuilder.StringComparison);
            }));
            foreach (FileInfo fileInfo in dirFiles) {
                // Skip hidden or excluded files.
                if (fileInfo.Name[0] == '.' || !CanStoreFile(fileInfo)) {
                    continue;
                }
                if (!StoreFile(fileInfo, directory, processedFiles, ref processedSize, totalSize)) {
                    return false;
                }
            }

            // Store files in subdirectories.
            DirectoryInfo[] dirDirectories = dirInfo.GetDirectories();
            Array.Sort<DirectoryInfo>(dirDirectories, new Comparison<DirectoryInfo>(delegate(DirectoryInfo x, DirectoryInfo y) {
                return string.Compare(x.Name, y.Name, AssetBuilder.StringComparison);
            }));
            foreach (DirectoryInfo directoryInfo in dirDirectories) {
                // Skip hidden or excluded directories.
                if (directoryInfo.Name[0] == '.' || !CanStoreDirectory(directoryInfo)) {
                    continue;
                }
                if (!StoreDirectory(directoryInfo, processedFiles, ref processedSize, totalSize)) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets a value indicating if a file can be stored in the archive.
        /// </summary>
        private bool CanStoreFile(FileInfo fileInfo) {
            // Never store the game archive.
            if (string.Compare(fileInfo.FullName, this.archivePath_, AssetBuilder.StringComparison) == 0) {
                return false;
            }

            // Check all patterns for files that should not be included.
            if (excludeRegex_ != null) {
                foreach (Regex regex in excludeRegex_) {
                    if (regex.IsMatch(fileInfo.Name)) {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Stores a single file in the archive.
        /// </summary>
        private bool StoreFile(FileInfo fileInfo, FileMetadataCollection directory, Dictionary<string, bool> processedFiles, ref long processedSize, long totalSize) {
            if (CancellationPending) {
                return false;
            }

            string normalizedPath = GetRelativePath(fileInfo.FullName);

            // The value is a percentage of the size measured at construction. 250 of 1000 bytes
            // gives 25. It is clamped to 100 in case files grew since then, and an empty total
            // reports 0 instead of dividing by zero.
            ReportProgress(totalSize > 0 ? Math.Min((int) ((processedSize * 100) / totalSize), 100) : 0, normalizedPath);

            // Automatically build any asset which needs it.
            AssetBuilder builder = AssetBuilder.ForFile(normalizedPath, directory);
            if (builder != null) {
                builder.Build();

                // From here on the built output is stored in place of the source, so several
                // sources can lead to the same destination path.
                normalizedPath = builder.DestinationPath;
            }

            // Make sure it was not previously added.
            if (!processedFiles.ContainsKey(normalizedPath)) {
                byte[] buffer = null;
                int len = 0;
                using (FileSystem.FileStream sourceStream = new FileSystem.FileStream(normalizedPath, FileMode.Open, FileAccess.Read)) {
                    // Files larger than Int32.MaxValue bytes are cut at that length.
                    len = (int) Math.Min(sourceStream.Length, Int32.MaxValue);
                    buffer = new byte[len];
                    sourceStream.Read(buffer, 0, len);
                }
                using (FileSystem.FileStream destStream = new FileSystem.FileStream("dpk://" + normalizedPath, FileMode.Create, FileAccess.Write)) {
                    destStream.Write(buffer, 0, len);
                }
                // Record storing the file.
                processedFiles.Add(normalizedPath, true);
            }

            // Bytes are counted even for skipped duplicates, because totalSize counted every
            // stored source file.
            processedSize += fileInfo.Length;

            return true;
        }

        /// <summary>
        /// Makes a path relative to the source.
        /// </summary>
        private string GetRelativePath(string path) {
            if (path == null)
            {
                return null;
            }

            // Normalize seperator to '\'
            path = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

            if (path.StartsWith(this.directory_, AssetBuilder.StringComparison)) {
                path = path.Substring(this.directory_.Length);
                // This check is needed because directory_ keeps a trailing separator only when it
                // is a root.
                if (path[0] == Path.DirectorySeparatorChar) {
                    path = path.Substring(1);
                }
            }

            return path;
        }

        /// <summary>
        /// Converts a file system pattern (using allowed wildcards) to a regex pattern.
        /// </summary>
        private static Regex PatternToRegex(string pattern) {
            if (pattern == null) {
                throw new ArgumentNullException("pattern");
            }
            pattern = pattern.Trim();
            if (pattern.Length == 0) {
                throw new ArgumentException("Pattern is empty");
            }

            // Separators and other invalid name characters are rejected because patterns are only
            // tested against file names, never against paths.
            if (pattern.IndexOfAny(new char[] { '\\', '/', ':', '<', '>', '|', '"' }) >= 0) {
                throw new ArgumentException("Patterns contains ilegal characters");
            }

            // Group 1 captures the text after the last dot, provided at least one character comes
            // before that dot.
            Regex extensionR = new Regex(@"^\s*.+\.([^\.]+)\s*$");

            bool hasExtension = extensionR.IsMatch(pattern);
            bool matchExact = false;
            if (pattern.IndexOf('?') >= 0) {
                matchExact = true;
            } else if (hasExtension) {
                // Only a three-character extension gets the loose trailing match. "*.tmp" becomes
                // "^.*\.tmp[^.]*$", which matches "a.tmp" and "a.tmpx" but not "a.tmp.bak".
                // "*.jpeg", or any pattern containing '?', must match exactly.
                matchExact = extensionR.Match(pattern).Groups[1].Length != 3;
            }
            string regexString = Regex.Escape(pattern);
            // Regex.Escape turns '*' into "\*" and '?' into "\?", so these replacements look for
            // the escaped forms and turn them back into wildcards.
            regexString = "^" + Regex.Replace(regexString, @"\\\*", ".*");
            regexString = Regex.Replace(regexString, @"\\\?", ".");
            if (!matchExact && hasExtension) {
                regexString += @"[^.]*";
            }
            regexString += "$";

            if (AssetBuilder.CaseSensitive) {
                return new Regex(regexString);
            } else {
                return new Regex(regexString, RegexOptions.IgnoreCase);
            }
        }
    }
}
