using System.ComponentModel;

using Engine.Graphics;

namespace Engine.Framework
{
	/// <summary>
	/// Represents one animation that a <see cref="ModelBuildRule"/> cuts out of a model's
	/// animation: a named frame range, optionally limited to some joints.
	/// </summary>
	[SerializableType]
	public class SplitAnimation : INotifyPropertyChanged
	{
		public string Name
		{
			get { return name_; }
			set { name_ = value; RaisePropertyChangedEvent("Name"); }
		}

		public int Layer
		{
			get { return layer_; }
			set { layer_ = value; RaisePropertyChangedEvent("Layer"); }
		}

		public float FirstFrame
		{
			get { return firstFrame_; }
			set { firstFrame_ = value; RaisePropertyChangedEvent("FirstFrame"); }
		}

		public float LastFrame
		{
			get { return lastFrame_; }
			set { lastFrame_ = value; RaisePropertyChangedEvent("LastFrame"); }
		}

		public AnimationPlayMode PlayMode
		{
			get { return playMode_; }
			set { playMode_ = value; RaisePropertyChangedEvent("PlayMode"); }
		}

		/// <summary>
		/// Gets or sets the names of the joints whose motion (with their children's) the
		/// animation keeps; null or empty keeps all.
		/// </summary>
		public string[] PrimaryJointNames
		{
			get { return primaryJointNames_; }
			set { primaryJointNames_ = value; RaisePropertyChangedEvent("PrimaryJointNames"); }
		}

		public FCurveInterpolation Interpolation
		{
			get { return interpolation_; }
			set { interpolation_ = value; RaisePropertyChangedEvent("Interpolation"); }
		}

		public FCurveExtrapolation Extrapolation
		{
			get { return extrapolation_; }
			set { extrapolation_ = value; RaisePropertyChangedEvent("Extrapolation"); }
		}

		/// <summary>
		/// Gets or sets the factor the key times are scaled by.
		/// </summary>
		public float KeyScaleFactor
		{
			get { return keyScaleFactor_; }
			set { keyScaleFactor_ = value; RaisePropertyChangedEvent("KeyScaleFactor"); }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChangedEvent(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private string name_;
		private int layer_;
		private float firstFrame_;
		private float lastFrame_;
		private AnimationPlayMode playMode_;
		private string[] primaryJointNames_;
		private FCurveInterpolation interpolation_ = FCurveInterpolation.Default;
		private FCurveExtrapolation extrapolation_ = FCurveExtrapolation.Default;
		private float keyScaleFactor_ = 1.0f;
	}
}
