using System;
using System.ComponentModel;

using Engine.Framework;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Renders the terrain of a game world from a heightmap.
	/// </summary>
	[GameWorldComponent]
	[Category("Graphics")]
	public class HeightfieldRenderer : Component
	{
		/// <summary>
		/// Gets or sets the path of the heightmap the terrain is built from.
		/// </summary>
		[DisplayName("Heightmap")]
		[Category("Geometry")]
		public string HeightmapPath
		{
			get { return heightmapPath_; }
			set
			{
				heightmapPath_ = value;
				UpdateTerrain();
			}
		}

		/// <summary>
		/// Gets the terrain, or null without a heightmap.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public Terrain Terrain
		{
			get { return terrain_; }
		}

		/// <summary>
		/// Gets the heightfield of the terrain, or null.
		/// </summary>
		[Browsable(false)]
		[NonSerializable]
		public Heightfield Heightfield
		{
			get { return terrain_ != null ? terrain_.Heightfield : null; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DisposeTerrain();
			base.Dispose(disposing);
		}

		protected override void OnGameWorldChanging(EventArgs e)
		{
			base.OnGameWorldChanging(e);
			if (GameWorld != null && terrain_ != null)
				GameWorld.Scene.Modifiers.Remove(terrain_);
		}

		protected override void OnGameWorldChanged(EventArgs e)
		{
			base.OnGameWorldChanged(e);
			if (GameWorld != null && terrain_ != null)
				GameWorld.Scene.Modifiers.Add(terrain_);
		}

		private void UpdateTerrain()
		{
			DisposeTerrain();
			if (!string.IsNullOrEmpty(heightmapPath_))
			{
				try
				{
					terrain_ = new Terrain("Terrain", Heightfield.Import(heightmapPath_));
				}
				catch (System.IO.IOException e)
				{
					Console.Error.WriteLine(e.Message);
					return;
				}
				if (GameWorld != null)
					GameWorld.Scene.Modifiers.Add(terrain_);
			}
		}

		private void DisposeTerrain()
		{
			if (terrain_ != null)
			{
				if (GameWorld != null)
					GameWorld.Scene.Modifiers.Remove(terrain_);
				terrain_.Dispose();
				terrain_ = null;
			}
		}

		private string heightmapPath_;
		private Terrain terrain_;
	}
}
