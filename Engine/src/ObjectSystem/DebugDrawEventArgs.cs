/*
 * Event data that carries a debug drawer. Its renderer and projector are read through that drawer
 * and come back null when no drawer was given.
 */
using System;
using Engine.Graphics;

namespace Engine.ObjectSystem
{
	public sealed class DebugDrawEventArgs : EventArgs
	{
		private DebugDrawer debugDrawer_;

		public DebugDrawEventArgs( DebugDrawer debugDrawer )
		{
			debugDrawer_ = debugDrawer;
		}

		public DebugDrawer DebugDrawer
		{
			get
			{
				return debugDrawer_;
			}
		}

		public Renderer Renderer
		{
			get
			{
				return debugDrawer_ != null ? debugDrawer_.Renderer : null;
			}
		}

		public Projector Projector
		{
			get
			{
				return debugDrawer_ != null ? debugDrawer_.Projector : null;
			}
		}
	}
}
