/*
 * Keeps five player options in fields whose setters store the new value in the base Configuration
 * under the property's own name and then raise PropertyChanged with that name. OnLoad reads the
 * same names back with GetValueOrDefault, using the current field as the fallback. It assigns the
 * fields directly, so no event fires for loaded values. The key strings in the setters and in
 * OnLoad must stay identical for a value to survive a save and load.
 */
using System.ComponentModel;

using Engine.Graphics;

namespace Engine.Framework
{
	/// <summary>
	/// Represents the options of a player that a <see cref="Game"/> applies to its renderer and
	/// sound system, and follows while they change.
	/// </summary>
	public class GameOptions : Configuration, INotifyPropertyChanged
	{
		#region Properties

		[Category("Audio")]
		public float SoundGain
		{
			get { return soundGain_; }
			set
			{
				// The field is set before SetValue and the event, so a handler that reads
				// SoundGain sees the new value.
				soundGain_ = value;
				SetValue("SoundGain", soundGain_);
				RaisePropertyChangedEvent("SoundGain");
			}
		}

		[Category("Audio")]
		public float SpeechGain
		{
			get { return speechGain_; }
			set
			{
				speechGain_ = value;
				SetValue("SpeechGain", speechGain_);
				RaisePropertyChangedEvent("SpeechGain");
			}
		}

		[Category("Audio")]
		public float MusicGain
		{
			get { return musicGain_; }
			set
			{
				musicGain_ = value;
				SetValue("MusicGain", musicGain_);
				RaisePropertyChangedEvent("MusicGain");
			}
		}

		[Category("Graphics")]
		public DisplaySynchronization DisplaySynchronization
		{
			get { return displaySynchronization_; }
			set
			{
				displaySynchronization_ = value;
				SetValue("DisplaySynchronization", displaySynchronization_);
				RaisePropertyChangedEvent("DisplaySynchronization");
			}
		}

		[Category("Graphics")]
		public float MaxAnisotropy
		{
			get { return maxAnisotropy_; }
			set
			{
				maxAnisotropy_ = value;
				SetValue("MaxAnisotropy", maxAnisotropy_);
				RaisePropertyChangedEvent("MaxAnisotropy");
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reads the stored options into the properties, without raising PropertyChanged.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// The field initializer value, for example 1.0 for a gain, stays when nothing is
			// stored under the key.
			soundGain_ = GetValueOrDefault("SoundGain", soundGain_);
			speechGain_ = GetValueOrDefault("SpeechGain", speechGain_);
			musicGain_ = GetValueOrDefault("MusicGain", musicGain_);
			displaySynchronization_ = GetValueOrDefault("DisplaySynchronization", displaySynchronization_);
			maxAnisotropy_ = GetValueOrDefault("MaxAnisotropy", maxAnisotropy_);
		}

		protected void RaisePropertyChangedEvent(string name)
		{
			// Copying the delegate first means a handler removed between the check and the call
			// cannot make the call hit null.
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
				propertyChanged(this, new PropertyChangedEventArgs(name));
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Fields

		private float soundGain_ = 1.0f;
		private float speechGain_ = 1.0f;
		private float musicGain_ = 1.0f;
		private DisplaySynchronization displaySynchronization_ = DisplaySynchronization.Disabled;
		private float maxAnisotropy_ = 1.0f;

		#endregion
	}
}
