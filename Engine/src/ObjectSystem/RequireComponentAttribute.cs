/*
 * Tags a class, at most once, with one Type, which the attribute only stores and exposes.
 */
using System;

namespace Engine.ObjectSystem
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponentAttribute : Attribute
	{
		private Type type_;

		public RequireComponentAttribute(Type type)
		{
			type_ = type;
		}

		public Type Type
		{
			get { return type_; }
		}
	}
}
