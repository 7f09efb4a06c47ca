/*
 * Supplies the drop-down list of names for a property editor. It finds the GameObject being
 * edited, either directly or through a Component. If its spatial object is an Aggregate, it
 * gathers the names of that object's objects, lights and cameras. If it is a RiggedObject, it
 * gathers the joint names instead. The result is returned sorted, with an empty entry added, and
 * any other case yields only the empty entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Engine.Graphics;

namespace Engine.ObjectSystem
{
	public class SpatialObjectNameConverter : StringCollectionConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context.Instance is Component || context.Instance is GameObject)
			{
				var	go = (context.Instance is Component) ?
					(context.Instance as Component).GameObject : context.Instance as GameObject;

				if (go != null)
				{
					// Used as a set, so a name shared by, say, a light and a camera appears only
					// once.
					var	names = new Dictionary<string, bool>();

					if (go.SpatialObject is Aggregate)
					{
						var	root = (Aggregate)go.SpatialObject;

						foreach (NullObject so in root.Objects)
						{
							if (!string.IsNullOrEmpty(so.Name))
							{
								names[so.Name] = true;
							}
						}

						foreach (Light so in root.Lights)
						{
							if (!string.IsNullOrEmpty(so.Name))
							{
								names[so.Name] = true;
							}
						}

						foreach (Graphics.Camera so in root.Cameras)
						{
							if (!string.IsNullOrEmpty(so.Name))
							{
								names[so.Name] = true;
							}
						}
					}
					else if (go.SpatialObject is RiggedObject)
					{
						var	rig = (RiggedObject)go.SpatialObject;

						foreach (Joint so in rig.Joints)
						{
							if (!string.IsNullOrEmpty(so.Name))
							{
								names[so.Name] = true;
							}
						}
					}

					// Slot 0 is kept for the empty string so "no name" can be chosen; for example,
					// two distinct names give an array of three.
					string[]	strings = new string[1 + names.Count];

					strings[0] = string.Empty;
					names.Keys.CopyTo(strings, 1);
					// The empty string orders before every non-empty string, so after the
					// case-insensitive sort it stays first.
					Array.Sort(strings, StringComparer.OrdinalIgnoreCase);

					return new TypeConverter.StandardValuesCollection(strings);
				}
			}

			// Reached when the instance is neither a Component nor a GameObject, or when no
			// GameObject is found.
			return new TypeConverter.StandardValuesCollection(new string[] { string.Empty });
		}
	}
}
