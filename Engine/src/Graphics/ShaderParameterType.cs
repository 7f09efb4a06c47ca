namespace Engine.Graphics
{
	/// <summary>
	/// Specifies the type of a shader parameter.
	/// </summary>
	public enum ShaderParameterType : int
	{
	}
}
