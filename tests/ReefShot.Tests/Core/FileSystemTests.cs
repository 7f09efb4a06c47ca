/*
 * Tests the engine's virtual file systems through their internal Open, Read, Write, GetSize and
 * Close methods, which Call reaches by reflection. Each test gets its own temporary folder with an
 * empty data subfolder, and Dispose deletes the folder with everything in it. WriteAll and ReadAll
 * open a handle and pin a managed buffer for the transfer. They unpin the buffer and close the
 * handle in finally, so the tests can compare whole files as byte arrays.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using Engine.FileSystem;
using Engine.Framework;
using Xunit;

namespace ReefShot.Tests.Core
{
    // The game reads its configuration, worlds and art through the engine's virtual file systems:
    // the disk as the game writes paths (backslashes, any case), its archive made the default, and
    // "file://" paths that bypass the archive.
    public class FileSystemTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the name keeps separate runs, or a run's leftovers, from sharing a
        /// folder.
        /// </summary>
        readonly string folder_ = Path.Combine(Path.GetTempPath(), "ReefShot.Tests." + Guid.NewGuid().ToString("N"));

        public FileSystemTests()
        {
            // Only a lowercase "data" folder exists, so the first test's write to "Data" shows the
            // disk system matching an existing folder regardless of case.
            Directory.CreateDirectory(Path.Combine(folder_, "data"));
        }

        public void Dispose()
        {
            // Recursive, so the files and the archive a test wrote are removed too.
            Directory.Delete(folder_, true);
        }

        [Fact]
        public void FileWrittenOnTheDiskReadsBackByAnyCaseAndSeparator()
        {
            byte[] bytes = { 1, 2, 3, 250 };
            using (var disk = new WindowsFileSystem("tests-disk"))
            {
                // The "\\Data\\" part lands in the existing "data" folder, while the file keeps
                // the case it was written with, Note.TXT, as the next assertion checks.
                WriteAll(disk, folder_ + "\\Data\\Note.TXT", bytes);

                Assert.True(File.Exists(Path.Combine(folder_, "data", "Note.TXT")));
                // Forward slashes and a different case on both folder and file still find the same
                // four bytes.
                Assert.Equal(bytes, ReadAll(disk, folder_ + "/DATA/note.txt"));
            }
        }

        [Fact]
        public void MissingFileRaisesFileNotFoundExceptionOnce()
        {
            using (var disk = new WindowsFileSystem("tests-disk"))
            {
                WriteAll(disk, Path.Combine(folder_, "present.txt"), new byte[] { 7 });

                // Open must raise FileNotFoundException itself, not a wrapped
                // TargetInvocationException; Call unwraps it. The read that follows shows the file
                // system still works after the failure.
                Assert.Throws<FileNotFoundException>(() => Open(disk, Path.Combine(folder_, "missing.txt"), FileAccess.Read));
                Assert.Equal(new byte[] { 7 }, ReadAll(disk, Path.Combine(folder_, "present.txt")));
            }
        }

        [Fact]
        public void ArchiveMadeDefaultServesItsFilesAndFileSchemeReachesTheDisk()
        {
            string archive = Path.Combine(folder_, "game.zip");
            string onDisk = Path.Combine(folder_, "project.config");
            File.WriteAllBytes(onDisk, new byte[] { 9, 9 });

            // The write-mode system is disposed at the end of this statement, before the same
            // archive is opened for reading.
            using (var zip = new ZipFileSystem("tests-archive", archive, FileAccess.Write))
                WriteAll(zip, "levels\\One.xml", new byte[] { 4, 5 });

            using (var zip = new ZipFileSystem("tests-archive", archive, FileAccess.Read))
            {
                zip.MakeDefault();

                Assert.IsType<ZipFileSystem>(VirtualFileSystem.Default);
                // As the default, the archive matches names regardless of case and separator:
                // "Levels/one.XML" finds "levels\\One.xml".
                Assert.Equal(new byte[] { 4, 5 }, ReadAll(VirtualFileSystem.Default, "Levels/one.XML"));
                Assert.Equal(new byte[] { 9, 9 }, ReadAll(VirtualFileSystem.Default, "file://" + onDisk));
                Assert.Throws<FileNotFoundException>(() => Open(VirtualFileSystem.Default, "levels/two.xml", FileAccess.Read));
            }

            // Deleting the default file system leaves the disk as the default.
            Assert.IsType<WindowsFileSystem>(VirtualFileSystem.Default);
        }

        // Run from its archive, the game reads the archive's project.config and then the one beside
        // it, whose settings replace those of the same name.
        [Fact]
        public void ConfigurationBesideTheArchiveReplacesTheSettingsItNames()
        {
            string archive = Path.Combine(folder_, "game.zip");
            using (var zip = new ZipFileSystem("tests-archive", archive, FileAccess.Write))
                WriteAll(zip, "project.config", Encoding.UTF8.GetBytes("<Configuration><DefaultLanguageCode>de</DefaultLanguageCode><MusicGain>0.5</MusicGain></Configuration>"));

            using (var zip = new ZipFileSystem("tests-archive", archive, FileAccess.Read))
            {
                zip.MakeDefault();
                ProjectConfiguration configuration = ProjectConfiguration.Load();

                Assert.Equal("en", configuration.GetValue<string>("DefaultLanguageCode"));
                // The 0.5 gain comes from the project.config written into the archive.
                Assert.Equal(0.5f, configuration.MusicGain);
            }
        }

        // The file operations of VirtualFileSystem are internal; the engine's file streams call them.
        static object Call(VirtualFileSystem fileSystem, string name, params object[] arguments)
        {
            try
            {
                // Looks up a non-public instance method by name and invokes it on the given file
                // system with the given arguments.
                return typeof(VirtualFileSystem).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fileSystem, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps whatever the method throws in TargetInvocationException.
                // Rethrowing the inner exception through ExceptionDispatchInfo keeps its type and
                // stack trace, so Assert.Throws sees FileNotFoundException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Never reached, because Throw always throws; it lets the catch block end in a
                // throw.
                throw;
            }
        }

        static IntPtr Open(VirtualFileSystem fileSystem, string path, FileAccess access)
        {
            // FileAccess goes in as its int value, and the result is an IntPtr handle that the
            // other calls take.
            return (IntPtr)Call(fileSystem, "Open", path, (int)access);
        }

        static void WriteAll(VirtualFileSystem fileSystem, string path, byte[] bytes)
        {
            IntPtr file = Open(fileSystem, path, FileAccess.Write);
            // Pinning keeps the array from moving while Write reads from its raw address.
            GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Call(fileSystem, "Write", file, pin.AddrOfPinnedObject(), bytes.Length);
            }
            finally
            {
                // In finally, so the pin is freed and the file closed even when Write throws.
                pin.Free();
                Call(fileSystem, "Close", file);
            }
        }

        static byte[] ReadAll(VirtualFileSystem fileSystem, string path)
        {
            IntPtr file = Open(fileSystem, path, FileAccess.Read);
            // The boxed size must be a long for this unboxing cast to work; the buffer is then
            // sized to the whole file.
            byte[] bytes = new byte[(long)Call(fileSystem, "GetSize", file)];
            GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                // Read returns the number of bytes it read, and anything short of the file size
                // fails the test.
                Assert.Equal(bytes.Length, (int)Call(fileSystem, "Read", file, pin.AddrOfPinnedObject(), bytes.Length));
                return bytes;
            }
            finally
            {
                pin.Free();
                Call(fileSystem, "Close", file);
            }
        }
    }
}
