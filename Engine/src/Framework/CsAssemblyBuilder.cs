/*
 * Compiles a folder's C# sources with CSharpCodeProvider into an assembly file at the destination
 * path, then loads that assembly. The build rule is created once, from the source path and the
 * folder's metadata, and reused, and DoBuild reads its preprocessor definitions. Compile errors
 * end the build with an exception, while warnings are dropped.
 */
namespace Engine.Framework
{
	using System;
	using System.CodeDom.Compiler;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using Microsoft.CSharp;

	/// <summary>
	/// Compiles the C# sources of a folder into a script assembly.
	/// </summary>
	public class CsAssemblyBuilder : AssemblyBuilder
	{
		static readonly string[] extensions_ = new string[] { ".cs" };

		AssemblyBuildRule rule_;

		public CsAssemblyBuilder( string path )
			: base( path )
		{
		}

		/// <summary>
		/// Gets the source extensions, in ascending order.
		/// </summary>
		public static string[] DefaultSourceExtensions
		{
			get { return extensions_; }
		}

		public override string[] AllowedSourceExtensions
		{
			get { return extensions_; }
		}

		public override AssetBuildRule AssetBuildRule
		{
			get
			{
				if ( rule_ == null )
					rule_ = new AssemblyBuildRule( SourcePath, FileMetadataCollection );
				return rule_;
			}
		}

		/// <summary>
		/// Compiles the sources against the engine and the referenced assemblies, with the
		/// preprocessor definitions of the build rule, and returns the loaded assembly.
		/// </summary>
		protected override object DoBuild()
		{
			CompilerParameters parameters = new CompilerParameters();
			parameters.GenerateInMemory = false;
			parameters.OutputAssembly = Path.GetFullPath( DestinationPath );
			parameters.ReferencedAssemblies.Add( "System.dll" );
			parameters.ReferencedAssemblies.Add( "System.Core.dll" );
			parameters.ReferencedAssemblies.Add( "System.Xml.dll" );
			parameters.ReferencedAssemblies.Add( "System.Data.dll" );
			parameters.ReferencedAssemblies.Add( "System.Drawing.dll" );
			// The engine assembly is always referenced, so the sources can use its types.
			parameters.ReferencedAssemblies.Add( Assembly.GetExecutingAssembly().Location );
			foreach ( Assembly assembly in ReferencedAssemblies )
			{
				// Assemblies with no file location cannot be handed to the compiler, so they are
				// skipped, as are paths already in the list.
				if ( !string.IsNullOrEmpty( assembly.Location ) && !parameters.ReferencedAssemblies.Contains( assembly.Location ) )
					parameters.ReferencedAssemblies.Add( assembly.Location );
			}
			string[] definitions = AssemblyBuildRule.PreprocessorDefinitions;
			// The definitions "DEBUG" and "TRACE" give the option "/define:DEBUG;TRACE"; a null or
			// empty list leaves the options unset.
			if ( definitions != null && definitions.Length > 0 )
				parameters.CompilerOptions = "/define:" + string.Join( ";", definitions );

			CompilerResults results;
			using ( CSharpCodeProvider provider = new CSharpCodeProvider() )
				results = provider.CompileAssemblyFromFile( parameters, SourcePaths );

			if ( results.Errors.HasErrors )
			{
				StringBuilder message = new StringBuilder();
				foreach ( CompilerError error in results.Errors )
				{
					// The text of each error includes its file, line and message.
					if ( !error.IsWarning )
						message.AppendLine( error.ToString() );
				}
				throw new ApplicationException( message.ToString() );
			}
			// Loading from the bytes rather than the path leaves the output file unlocked, so a
			// later build can write it again.
			return Assembly.Load( File.ReadAllBytes( parameters.OutputAssembly ) );
		}
	}
}
