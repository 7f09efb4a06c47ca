/*
 * Builds every buildable asset under a root directory on a background thread and reports progress
 * by bytes. The constructor normalizes the root and sums the sizes of buildable files once.
 * OnDoWork then walks the same tree with the same skip rules, passing a running byte count by
 * reference so each report is measured against that total. Dot-prefixed files and folders and
 * folders named as the builder's destination are skipped in both passes. A cancel request is
 * checked before each file and stops the whole walk.
 */
namespace Engine.Framework
{
	using System;
	using System.ComponentModel;
	using System.IO;

	public sealed class AssetBuildWorker : BackgroundWorker
	{
		public AssetBuildWorker( string directory )
		{
			WorkerReportsProgress = true;
			WorkerSupportsCancellation = true;
			// Alternate separators are turned into the platform separator so that GetRelativePath
			// can match this root as a plain string prefix.
			directory_ = Path.GetFullPath( directory.Replace( Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar ) );
			// Sized once here, so later progress is measured against the tree as it was at
			// construction.
			totalSize_ = CalculateTotalSize( new DirectoryInfo( directory_ ) );
		}

		public string Directory
		{
			get
			{
				return directory_;
			}
		}

		protected override void OnDoWork( DoWorkEventArgs e )
		{
			long processedSize = 0;
			// A false result means a cancel was seen mid-walk, so the run is flagged as cancelled.
			if( !BuildDirectory( new DirectoryInfo( directory_ ), ref processedSize, totalSize_ ) )
			{
				e.Cancel = true;
			}

			// The final 100 percent is reported only after a complete, uncancelled walk.
			if( !e.Cancel )
				ReportProgress( 100, null );
		}

		private long CalculateTotalSize( DirectoryInfo dirInfo )
		{
			long totalSize = 0;

			FileMetadataCollection directory = FileMetadataCollection.LoadIfExist( dirInfo.FullName );
			FileInfo[] files = dirInfo.GetFiles();
			foreach( FileInfo fileInfo in files )
			{
				// These skip rules must stay identical to those in BuildDirectory, or the total
				// and processed byte counts drift apart.
				if( fileInfo.Name[ 0 ] == '.' )
					continue;

				if( !CanBuildFile( fileInfo, directory ) )
					continue;

				totalSize += fileInfo.Length;
			}

			DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
			foreach( DirectoryInfo subDirInfo in dirInfos )
			{
				if( subDirInfo.Name[ 0 ] == '.' )
					continue;

				if( !CanBuildDirectory( subDirInfo ) )
					continue;

				totalSize += CalculateTotalSize( subDirInfo );
			}
			return totalSize;
		}

		private bool CanBuildDirectory( DirectoryInfo directoryInfo )
		{
			return string.Compare( directoryInfo.Name, AssetBuilder.DestinationDirectoryName, AssetBuilder.StringComparison ) != 0;
		}

		private bool BuildDirectory( DirectoryInfo dirInfo, ref long processedSize, long totalSize )
		{
			FileMetadataCollection directory = FileMetadataCollection.LoadIfExist( dirInfo.FullName );
			FileInfo[] files = dirInfo.GetFiles();
			foreach( FileInfo fileInfo in files )
			{
				if( fileInfo.Name[ 0 ] == '.' )
					continue;

				if( !CanBuildFile( fileInfo, directory ) )
					continue;

				if( !BuildFile( fileInfo, directory, ref processedSize, totalSize ) )
					return false;
			}

			DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
			foreach( DirectoryInfo subDirInfo in dirInfos )
			{
				if( subDirInfo.Name[ 0 ] == '.' )
					continue;

				if( !CanBuildDirectory( subDirInfo ) )
					continue;

				if( !BuildDirectory( subDirInfo, ref processedSize, totalSize ) )
					return false;
			}
			return true;
		}

		private bool CanBuildFile( FileInfo fileInfo, FileMetadataCollection directory )
		{
			// A file counts as buildable when the rule found for it, using its folder's metadata,
			// names a builder type.
			return AssetBuildRule.ForFile( fileInfo.FullName, directory ).AssetBuilderType != null;
		}

		private bool BuildFile( FileInfo fileInfo, FileMetadataCollection directory, ref long processedSize, long totalSize )
		{
			// Cancellation is polled only between files, so a build already running finishes
			// first.
			if( CancellationPending )
				return false;
			string relativePath = GetRelativePath( fileInfo.FullName );
			// Percent from bytes done, capped at 100; e.g. 250 of 1000 bytes gives 25. A zero
			// totalSize reports 0, since there are no bytes to measure against.
			ReportProgress( totalSize == 0 ? 0 : System.Math.Min( (int)( processedSize * 100 / totalSize ), 100 ), relativePath );
			AssetBuilder assetBuilder = AssetBuilder.ForFile( relativePath, directory );
			if( assetBuilder != null )
			{
				assetBuilder.Build();
				// Progress is reported before the build, so the percent shown never includes the
				// current file.
				processedSize += fileInfo.Length;
			}
			return true;
		}

		private string GetRelativePath( string path )
		{
			if( path == null )
				return null;

			path = path.Replace( Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar );
			if( path.StartsWith( directory_, AssetBuilder.StringComparison ) )
			{
				// For example, with the root C:\a, the path C:\a\b\c.png becomes \b\c.png and then
				// b\c.png.
				path = path.Substring( directory_.Length );
				if( path[ 0 ] == Path.DirectorySeparatorChar )
					path = path.Substring( 1 );
			}
			return path;
		}
		private string directory_;
		private long totalSize_;
	}
}
