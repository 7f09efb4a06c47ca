/*
 * Runs the svn command-line client as child processes to find out whether svn can be launched,
 * whether a path is under version control, and to add a path's name to its parent directory's
 * svn:ignore property. The static flags are shared by all members: a Win32Exception while starting
 * svn clears svnAvailable_, after which IsSvnItem and Ignore return false without starting any
 * process. Ignore also caches full paths it has already found or made ignored, so repeated calls
 * for the same path skip svn.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;

#endregion

namespace Engine.Framework
{
	internal static class Subversion
	{
		#region Methods

		private static bool svnAvailable_ = true;
		private static bool svnChecked_ = false;
		/// <summary>
		/// Starts svn with no arguments only once: a successful start sets svnChecked_ and returns
		/// true, and a failed start marks svn unavailable for every later call.
		/// </summary>
		public static bool IsAvailable
		{
			get
			{
				if(!svnAvailable_)
				{
					return false;
				}
				else if(!svnChecked_)
				{
					try
					{
						using(Process process = new Process())
						{
							ProcessStartInfo psi = new ProcessStartInfo("svn");
							psi.UseShellExecute = false;
							psi.CreateNoWindow = true;
							process.StartInfo = psi;

							process.Start();

							svnChecked_ = true;
						}

						return true;
					}
					catch(Win32Exception)
					{
						svnAvailable_ = false;
						svnChecked_ = true;
					}
				}

				return svnAvailable_;
			}
		}

		/// <summary>
		/// Doubles any trailing backslashes so the closing quote is not read as escaped by Windows
		/// argument parsing. For example, C:\dir\ has one trailing backslash and becomes
		/// "C:\dir\\".
		/// </summary>
		private static string QuoteArgument(string argument)
		{
			int trailing = 0;
			while(trailing < argument.Length && argument[argument.Length - 1 - trailing] == '\\')
			{
				trailing++;
			}

			return "\"" + argument + new string('\\', trailing) + "\"";
		}

		/// <summary>
		/// Runs "svn status --depth empty" on the path alone and treats any stderr text as not
		/// versioned. If the first output character is '?' (unversioned) or 'I' (ignored), the
		/// result is false. An unmodified versioned item prints nothing, so it falls back to ' '
		/// and returns true.
		/// </summary>
		public static bool IsSvnItem(string path)
		{
			if(!svnAvailable_)
			{
				return false;
			}
			else if(!File.Exists(path) && !Directory.Exists(path))
			{
				return false;
			}
			else
			{
				try
				{
					using(Process process = new Process())
					{
						List<string> output = null;
						bool error = false;

						ProcessStartInfo psi = new ProcessStartInfo("svn", "status --depth empty " + QuoteArgument(path));
						psi.UseShellExecute = false;
						psi.RedirectStandardError = true;
						psi.RedirectStandardOutput = true;
						psi.CreateNoWindow = true;
						process.StartInfo = psi;

						process.ErrorDataReceived += delegate(object sendingProcess, DataReceivedEventArgs errLine)
						{
							if(!String.IsNullOrEmpty(errLine.Data))
							{
								error = true;
							}
						};

						process.OutputDataReceived += delegate(object sendingProcess, DataReceivedEventArgs outLine)
						{
							if(!String.IsNullOrEmpty(outLine.Data))
							{
								if(output == null)
								{
									output = new List<string>();
								}

								output.Add(outLine.Data);
							}
						};

						process.Start();
						// Reading both pipes asynchronously before WaitForExit lets the handlers
						// collect every line while the process runs.
						process.BeginErrorReadLine();
						process.BeginOutputReadLine();
						process.WaitForExit();

						svnChecked_ = true;

						if(error)
						{
							return false;
						}

						// For the output line "?       foo.txt", c is '?'.
						char c = (output != null && output.Count > 0 && !String.IsNullOrEmpty(output[0])) ?
							output[0][0] : ' ';

						if(c == '?' || c == 'I')
						{
							return false;
						}
					}

					return true;
				}
				catch(Win32Exception)
				{
					svnAvailable_ = false;
					svnChecked_ = true;
				}
			}

			return false;
		}

		/// <summary>
		/// Keys are full paths with alternate separators normalized, compared using
		/// AssetBuilder.StringComparer; only key presence matters.
		/// </summary>
		private static Dictionary<string, bool> svnIgnoreCache_;
		public static bool Ignore(string path)
		{
			if(!svnAvailable_)
			{
				return false;
			}
			else
			{
				// Check the ignore cache and forceably ignore assets that
				// have previously been added to svn:ignore
				string fullPath = Path.GetFullPath(path.Replace(
					Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
				if(svnIgnoreCache_ != null && svnIgnoreCache_.ContainsKey(fullPath))
				{
					return true;
				}

				// Pull the file or directory name away: individual entries
				// are specified using:
				// 'svn propset svn:ignore "<item>" <path>
				string itemName = Path.GetFileName(path);
				// Access the parent directory to get ignore information
				string itemPath = Path.GetDirectoryName(path);

				// A bare name with no directory part, or a root path, skips svn entirely and
				// returns false.
				if(!String.IsNullOrEmpty(itemName) && !String.IsNullOrEmpty(itemPath))
				{
					List<string> otherFiles = null;

					// Block until all ignores are found
					try
					{
						using(Process process = new Process())
						{
							bool error = false;

							// propget prints the existing ignore entries one per line; stderr
							// lines beginning "svn: warning:" are not treated as errors.
							ProcessStartInfo psi = new ProcessStartInfo("svn", "propget svn:ignore " + QuoteArgument(itemPath));
							psi.UseShellExecute = false;
							psi.RedirectStandardError = true;
							psi.RedirectStandardOutput = true;
							psi.CreateNoWindow = true;
							process.StartInfo = psi;

							process.ErrorDataReceived += delegate(object sendingProcess, DataReceivedEventArgs errLine)
							{
								if(!String.IsNullOrEmpty(errLine.Data) && !errLine.Data.StartsWith("svn: warning:", StringComparison.Ordinal))
								{
									error = true;
								}
							};

							process.OutputDataReceived += delegate(object sendingProcess, DataReceivedEventArgs outLine)
							{
								if(!String.IsNullOrEmpty(outLine.Data))
								{
									if(otherFiles == null)
									{
										otherFiles = new List<string>();
									}

									otherFiles.Add(outLine.Data);
								}
							};

							process.Start();
							process.BeginErrorReadLine();
							process.BeginOutputReadLine();
							process.WaitForExit();

							svnChecked_ = true;

							if(error)
							{
								return false;
							}

							if(otherFiles != null)
							{
								foreach(string otherFile in otherFiles)
								{
									// Only an exact string match counts, so a pattern such as
									// *.tmp does not match foo.tmp here.
									if(otherFile == itemName)
									{
										// This may seem like unnecessary logic, but it prevents
										// the performance bottleneck of performing this exact duty
										// twice in the same asset pipeline process
										if(svnIgnoreCache_ == null)
										{
											svnIgnoreCache_ = new Dictionary<string, bool>(AssetBuilder.StringComparer);
										}

										svnIgnoreCache_.Add(fullPath, true);
										return true;
									}
								}
							}
						}

						using(Process process = new Process())
						{
							// propset replaces the whole property, so the existing entries are
							// written back joined by newlines and the new name is appended. For
							// example, entries a and b plus item c give the value a\nb\nc.
							StringBuilder commandLine = new StringBuilder("propset svn:ignore \"");

							if(otherFiles != null)
							{
								foreach(string file in otherFiles)
								{
									commandLine.Append(file);
									commandLine.Append('\n');
								}
							}

							commandLine.Append(itemName);
							commandLine.Append("\" ");
							commandLine.Append(QuoteArgument(itemPath));

							ProcessStartInfo psi = new ProcessStartInfo("svn", commandLine.ToString());
							psi.UseShellExecute = false;
							psi.CreateNoWindow = true;
							process.StartInfo = psi;

							process.Start();
							process.WaitForExit();
						}

						if(svnIgnoreCache_ == null)
						{
							svnIgnoreCache_ = new Dictionary<string, bool>(AssetBuilder.StringComparer);
						}

						// Add cannot meet a duplicate key here, because a cached path already
						// returned true earlier in the method.
						svnIgnoreCache_.Add(fullPath, true);
						return true;
					}
					catch(Win32Exception)
					{
						svnAvailable_ = false;
						svnChecked_ = true;
					}
				}
			}

			return false;
		}

		#endregion
	}
}
