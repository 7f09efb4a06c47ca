/*
 * Keeps a named collection of mesh elements and mirrors each one as a NullObject in the renderer's
 * Aggregate. When an element is added, a model is loaded from its path (or an empty NullObject is
 * made), then named and transformed like the element; when it is removed, its object is disposed.
 * Element events keep the object in step: a rename renames it, a path change reloads it, and a
 * transformation change copies the transform. Every lookup goes by name, so the nested collection
 * keeps a name dictionary and cancels renames to names already in use.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Engine.Generics;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	public class CompoundRenderer : MeshRenderer
	{
		/// <summary>
		/// Created on first access of Elements and set back to null on disposal.
		/// </summary>
		MeshElementCollection elements_;

		public CompoundRenderer()
		{
			//aggregate
			Aggregate = new Aggregate();
		}

		protected override void Dispose( bool disposing )
		{
			// Unhooking before dropping the reference stops later collection changes from touching
			// the Aggregate.
			if( disposing && elements_ != null )
			{
				//elements
				elements_.CollectionChanged -= HandleMeshElementCollectionChanged;
				elements_ = null;
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Path of model.
		/// </summary>
		/// <value>Model path. The default value is <b>null</b>.</value>
		/// <seealso cref="Engine.FileSystem.ModelPathAttribute"/>
		[Browsable( false )]
		[Framework.NonSerializable]
		public new string ModelPath
		{
			get { return base.ModelPath; }
			set { base.ModelPath = value; }
		}

		/// <summary>
		/// Gets the collection of elements.
		/// </summary>
		/// <value>The collection of elements.</value>
		[Category( "Model" )]
		public MeshElementCollection Elements
		{
			get
			{
				if( elements_ == null )
				{
					// Without this check, reading Elements after Dispose would build a fresh
					// collection and re-subscribe.
					if( IsDisposed )
						throw new ObjectDisposedException( "this" );

					//elements
					elements_ = new MeshElementCollection();
					elements_.CollectionChanged += HandleMeshElementCollectionChanged;
				}

				return elements_;
			}
		}

		void HandleMeshElementCollectionChanged( object sender, CollectionChangeEventArgs e )
		{
			MeshElement element = (MeshElement)e.Element;

			if( e.Action == CollectionChangeAction.Add )
			{
				//hook events
				element.NameChanged += HandleMeshElementNameChanged;
				element.ModelPathChanged += HandleMeshElementModelPathChanged;
				element.TransformationChanged += HandleMeshElementTransformationChanged;

				//create model
				LoadModel( element );
			}
			else if( e.Action == CollectionChangeAction.Remove )
			{
				//unhook events
				element.NameChanged -= HandleMeshElementNameChanged;
				element.ModelPathChanged -= HandleMeshElementModelPathChanged;
				element.TransformationChanged -= HandleMeshElementTransformationChanged;

				//dispose model
				DisposeModel( element );
			}
		}

		void HandleMeshElementNameChanged( object sender, NameChangeEventArgs e )
		{
			// Looks up the old name because the aggregate object still carries it at this point.
			NullObject nullObject = Aggregate.Objects.FindByName( e.OldName );
			nullObject.Name = e.Name;
		}

		void HandleMeshElementModelPathChanged( object sender, EventArgs e )
		{
			var element = (MeshElement)sender;
			// Disposing first removes the old object, so the name lookup cannot hit the newly
			// loaded one that has the same name.
			DisposeModel( element );
			LoadModel( element );
		}

		void HandleMeshElementTransformationChanged( object sender, EventArgs e )
		{
			var element = (MeshElement)sender;
			NullObject nullObject = Aggregate.Objects.FindByName( element.Name );
			nullObject.Transformation = element.Transformation;
		}

		void LoadModel( MeshElement element )
		{
			// A null or empty path, or a null result from the loader, falls back to an empty
			// NullObject. This gives every element exactly one aggregate object for the later name
			// lookups.
			NullObject nullObject = string.IsNullOrEmpty( element.ModelPath ) ? null : Framework.AssetLoader.LoadModel( element.ModelPath );
			if( nullObject == null )
				nullObject = new NullObject();
			nullObject.Name = element.Name;
			nullObject.Transformation = element.Transformation;
			Aggregate.Objects.Add( nullObject );
		}

		void DisposeModel( MeshElement element )
		{
			// Depends on LoadModel having added an object under this exact name.
			NullObject nullObject = Aggregate.Objects.FindByName( element.Name );
			Aggregate.Objects.Remove( nullObject );
			nullObject.Dispose();
		}

		[Editor( "Gde.Editors.CollectionEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[TypeConverter( typeof( ExpandableListConverter ) )]
		public sealed class MeshElementCollection : UnorderedCollection<MeshElement>
		{
			/// <summary>
			/// Name index that mirrors the collection's contents.
			/// </summary>
			Dictionary<string, MeshElement> dictionary_ = new Dictionary<string, MeshElement>();

			/// <summary>
			/// Gets the element with the specified name.
			/// </summary>
			public MeshElement this[ string name ]
			{
				// An unknown name throws KeyNotFoundException; TryGetNamedItem returns null
				// instead.
				get { return dictionary_[ name ]; }
			}

			/// <summary>
			/// Gets the collection of names.
			/// </summary>
			[Browsable( false )]
			[Framework.NonSerializable]
			public ICollection<string> Names
			{
				get { return dictionary_.Keys; }
			}

			/// <summary>
			/// Determines whether the collection contains an element with the specified name.
			/// </summary>
			/// <returns>true if the collection contains an element with the key; otherwise, false.</returns>
			public bool ContainsNamedItem( string name )
			{
				return dictionary_.ContainsKey( name );
			}

			public MeshElement TryGetNamedItem( string name )
			{
				MeshElement value;
				dictionary_.TryGetValue( name, out value );
				return value;
			}

			protected override void OnCollectionChanged( CollectionChangeEventArgs e )
			{
				base.OnCollectionChanged( e );

				if( e.Action == CollectionChangeAction.Add )
				{
					MeshElement item = (MeshElement)e.Element;
					// Dictionary.Add throws on a duplicate key, so adding a second element with an
					// existing name fails here.
					dictionary_.Add( item.Name, item );
					item.NameChanging += HandleMeshCompoundElementNameChanging;
					item.NameChanged += HandleMeshCompoundElementNameChanged;
				}
				else if( e.Action == CollectionChangeAction.Remove )
				{
					MeshElement item = (MeshElement)e.Element;
					item.NameChanged -= HandleMeshCompoundElementNameChanged;
					item.NameChanging -= HandleMeshCompoundElementNameChanging;
					dictionary_.Remove( item.Name );
				}
			}

			void HandleMeshCompoundElementNameChanging( object sender, NameChangeEventArgs e )
			{
				// This also cancels a rename to the element's own current name, since that key is
				// already present. Renaming "a" to "a" is refused.
				if( !e.Cancel && dictionary_.ContainsKey( e.Name ) )
					e.Cancel = true;
			}

			void HandleMeshCompoundElementNameChanged( object sender, NameChangeEventArgs e )
			{
				var item = (MeshElement)sender;
				// Re-keys the entry. A rename from "a" to "b" drops "a" and adds "b" pointing to
				// the same element.
				dictionary_.Remove( e.OldName );
				dictionary_.Add( e.Name, item );
			}
		}
	}
}
