namespace Engine.Framework
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Text;

	public abstract class AssemblyBuilder : AssetBuilder
	{
		static readonly string outExtension_ = ".assembly";

		string[] dependencyPaths_;

		public AssemblyBuilder( string path )
			: base( path )
		{
		}

		/// <summary>
		/// Replaces each character that is not a letter, digit or underscore with '_'. The
		/// StringBuilder is created only at the first replacement, so clean names come back
		/// unchanged; e.g. "enemy-ai.v2.cs" gives "enemy_ai_v2".
		/// </summary>
		public static string GetClassName( string path )
		{
			string name = Path.GetFileNameWithoutExtension( path );
			StringBuilder sb = null;
			for ( int i = 0; i < name.Length; i++ )
			{
				if ( !char.IsLetterOrDigit( name[ i ] ) && name[ i ] != '_' )
				{
					if ( sb == null )
						sb = new StringBuilder( name );
					sb[ i ] = '_';
				}
			}
			if ( sb == null )
				return name;
			return sb.ToString();
		}

		public static string GetFullClassName( string path )
		{
			return GetClassName( path );
		}

		public static bool HasDestinationExtension( string path )
		{
			return !string.IsNullOrEmpty( path ) && path.EndsWith( outExtension_, StringComparison.OrdinalIgnoreCase );
		}

		public static string GetDestinationPath( string path )
		{
			return MakeDestinationPathFromPattern( path, outExtension_ );
		}

		public override bool AcceptsPatternsAsSource
		{
			get { return true; }
		}

		public override string DestinationExtension
		{
			get { return outExtension_; }
		}

		public override string[] AdditionalDependencyPaths
		{
			// Computed once and cached. The executing assembly is listed at most once even when it
			// also appears among ReferencedAssemblies, and assemblies in the global assembly cache
			// are left out.
			get
			{
				if ( dependencyPaths_ == null )
				{
					List<string> temp = new List<string>();
					Assembly execAssembly = Assembly.GetExecutingAssembly();
					if ( !execAssembly.GlobalAssemblyCache )
						temp.Add( execAssembly.Location );
					foreach ( Assembly assembly in ReferencedAssemblies )
					{
						if ( assembly != execAssembly && !assembly.GlobalAssemblyCache )
							temp.Add( assembly.Location );
					}
					dependencyPaths_ = temp.ToArray();
				}
				return dependencyPaths_;
			}
		}

		public AssemblyBuildRule AssemblyBuildRule
		{
			// The "as" cast yields null when the rule object is not an AssemblyBuildRule.
			get { return AssetBuildRule as AssemblyBuildRule; }
		}
	}
}
