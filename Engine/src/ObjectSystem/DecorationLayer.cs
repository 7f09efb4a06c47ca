using System.ComponentModel;

using Engine.Framework;
using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents one layer of a <see cref="DecorationRenderer"/>: a model scattered over the
	/// renderer's area at a density, with random lean and scale.
	/// </summary>
	[SerializableType]
	public class DecorationLayer : INotifyPropertyChanged
	{
		public string ModelPath
		{
			get { return modelPath_; }
			set { modelPath_ = value; RaisePropertyChangedEvent("ModelPath"); }
		}

		/// <summary>
		/// Gets or sets the number of models per square unit.
		/// </summary>
		public float Density
		{
			get { return density_; }
			set { density_ = value; RaisePropertyChangedEvent("Density"); }
		}

		/// <summary>
		/// Gets or sets the path of an image that scales the density over the area.
		/// </summary>
		public string DensityMapPath
		{
			get { return densityMapPath_; }
			set { densityMapPath_ = value; RaisePropertyChangedEvent("DensityMapPath"); }
		}

		/// <summary>
		/// Gets or sets whether models of this layer may overlap others.
		/// </summary>
		public bool AllowOverlap
		{
			get { return allowOverlap_; }
			set { allowOverlap_ = value; RaisePropertyChangedEvent("AllowOverlap"); }
		}

		public bool AlignToGround
		{
			get { return alignToGround_; }
			set { alignToGround_ = value; RaisePropertyChangedEvent("AlignToGround"); }
		}

		/// <summary>
		/// Gets or sets the largest random lean, in radians.
		/// </summary>
		public float MaxLeanAngle
		{
			get { return maxLeanAngle_; }
			set { maxLeanAngle_ = value; RaisePropertyChangedEvent("MaxLeanAngle"); }
		}

		public Vector3 MinScaleFactor
		{
			get { return minScaleFactor_; }
			set { minScaleFactor_ = value; RaisePropertyChangedEvent("MinScaleFactor"); }
		}

		public Vector3 MaxScaleFactor
		{
			get { return maxScaleFactor_; }
			set { maxScaleFactor_ = value; RaisePropertyChangedEvent("MaxScaleFactor"); }
		}

		/// <summary>
		/// Gets or sets whether the random scale is the same on every axis.
		/// </summary>
		public bool UniformScale
		{
			get { return uniformScale_; }
			set { uniformScale_ = value; RaisePropertyChangedEvent("UniformScale"); }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChangedEvent(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private string modelPath_;
		private float density_;
		private string densityMapPath_;
		private bool allowOverlap_ = true;
		private bool alignToGround_;
		private float maxLeanAngle_;
		private Vector3 minScaleFactor_ = new Vector3(1, 1, 1);
		private Vector3 maxScaleFactor_ = new Vector3(1, 1, 1);
		private bool uniformScale_ = true;
	}
}
