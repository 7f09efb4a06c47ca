using System;
using System.ComponentModel;
using System.Drawing.Design;

using Engine;
using Engine.Framework;
using Engine.Graphics;
using Engine.Math;
using Engine.ObjectSystem;

namespace ReefShot.ObjectSystem
{
	/// <summary>
	/// Plankton emitter.
	/// </summary>
	[GameWorldComponent()]
	public class PlanktonEmitter : Engine.ObjectSystem.Component
	{
		private string emitterName_ = "plankton";
		private Emitter emitter_;
		private bool visible_ = true;

		/// <summary>
		/// Releases unmanaged and optionally managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && emitter_ != null)
			{
				// Owner
				if (emitter_.HasOwner)
				{
					// The clone is taken out of the particle system before it is disposed, so the
					// system does not run a disposed emitter.
					emitter_.Owner.Emitters.Remove(emitter_);
				}
				// Dispose
				emitter_.Dispose();
				emitter_ = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets the emitter.
		/// </summary>
		/// <value>
		/// The emitter.
		/// </value>
		[Browsable(false)]
		[NonSerializable()]
		public Emitter Emitter
		{
			get { return emitter_; }
		}

		/// <summary>
		/// Gets or sets the emitter's name.
		/// </summary>
		/// <value>
		/// The emitter name.
		/// </value>
		[Category("Emitter")]
		[DisplayName("Emitter")]
		[TypeConverter(typeof(EmitterNameConverter))]
		public string EmitterName
		{
			get { return emitterName_; }
			set
			{
				// When the name changes the current clone is dropped; a new one is created only by
				// OnStart.
				if (emitterName_ != value)
				{
					// Dispose
					if (emitter_ != null)
					{
						// Owner
						if (emitter_.HasOwner)
						{
							emitter_.Owner.Emitters.Remove(emitter_);
						}
						// Dispose
						emitter_.Dispose();
						emitter_ = null;
					}
					emitterName_ = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether <see cref="Emitter"/> is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if <see cref="Emitter"/> is visible; otherwise, <c>false</c>.
		/// </value>
		[Editor(@"Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof(UITypeEditor))]
		[Category("Appearance")]
		public bool Visible
		{
			get { return visible_; }
			set
			{
				if (value)
				{
					Show();
				}
				else
				{
					Hide();
				}
			}
		}

		/// <summary>
		/// Shows this instance.
		/// </summary>
		public void Show()
		{
			if (!visible_)
			{
				// Emitter
				if (emitter_ != null)
				{
					// Visibility is tracked even with no emitter, so OnStart starts a later clone
					// only when visible_ is set.
					emitter_.Start();
				}
				visible_ = true;
			}
		}

		/// <summary>
		/// Hides this instance.
		/// </summary>
		public void Hide()
		{
			if (visible_)
			{
				// Emitter
				if (emitter_ != null)
				{
					emitter_.Stop();
				}
				visible_ = false;
			}
		}

		/// <summary>
		/// Raises the <see cref="OnGameWorldChanged"/> event.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected override void OnGameWorldChanged(EventArgs e)
		{
			base.OnGameWorldChanged(e);
			// Emitter
			if (emitter_ != null)
			{
				emitter_.Parent = GameWorld != null ? GameWorld.Camera : null;
			}
		}

		/// <summary>
		/// Raises the <see cref="OnStart"/> event.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected override void OnStart(EventArgs e)
		{
			base.OnStart(e);
			// Emitter
			if (!string.IsNullOrEmpty(emitterName_) && GameWorld != null && GameWorld.ParticleSystem != null)
			{
				if (GameWorld.ParticleSystem.Emitters.ContainsNamedItem(emitterName_))
				{
					// Clone
					emitter_ = GameWorld.ParticleSystem.Emitters[emitterName_].Clone();
					// Owner
					GameWorld.ParticleSystem.Emitters.Add(emitter_);
					emitter_.Parent = GameWorld != null ? GameWorld.Camera : null;
					// Start
					if (visible_)
					{
						emitter_.Start();
					}
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="OnUpdate"/> event.
		/// </summary>
		/// <param name="e">An <see cref="UpdateEventArgs"/> that contains the event data.</param>
		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);
			// Emitter
			if (emitter_ != null)
			{
				// The parent is set again on every update so the plankton stays attached to
				// whichever camera the world currently uses.
				emitter_.Parent = GameWorld != null ? GameWorld.Camera : null;
			}
		}
	}
}
