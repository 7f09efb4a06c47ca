using System;

using Engine.Framework;
using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents one model of a <see cref="CompoundRenderer"/>: a named model path placed by a
	/// transformation.
	/// </summary>
	[SerializableType]
	public class MeshElement
	{
		/// <summary>
		/// Gets or sets the name, unique within the renderer. A rename can be cancelled by a
		/// handler of NameChanging.
		/// </summary>
		public string Name
		{
			get { return name_; }
			set
			{
				if (name_ == value)
					return;
				NameChangeEventArgs e = new NameChangeEventArgs(value, name_);
				if (NameChanging != null)
					NameChanging(this, e);
				if (e.Cancel)
					return;
				name_ = value;
				if (NameChanged != null)
					NameChanged(this, e);
			}
		}

		/// <summary>
		/// Gets or sets the path of the model.
		/// </summary>
		public string ModelPath
		{
			get { return modelPath_; }
			set
			{
				if (modelPath_ == value)
					return;
				modelPath_ = value;
				if (ModelPathChanged != null)
					ModelPathChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the transformation of the model relative to the renderer.
		/// </summary>
		public AffineTransform Transformation
		{
			get { return transformation_; }
			set
			{
				if (transformation_ == value)
					return;
				transformation_ = value;
				if (TransformationChanged != null)
					TransformationChanged(this, EventArgs.Empty);
			}
		}

		public event NameChangeEventHandler NameChanging;
		public event NameChangeEventHandler NameChanged;
		public event EventHandler ModelPathChanged;
		public event EventHandler TransformationChanged;

		private string name_;
		private string modelPath_;
		private AffineTransform transformation_ = AffineTransform.Identity;
	}
}
