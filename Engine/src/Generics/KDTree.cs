using Engine.Math;

namespace Engine.Generics
{
	/// <summary>
	/// A k-d tree of values keyed by points in space, answering whether any key lies in a box.
	/// </summary>
	public class KDTree<T>
	{
		/// <summary>
		/// Adds a value at a point.
		/// </summary>
		public void Add(Vector3 key, T value)
		{
			Node node = new Node(key, value);
			if (root_ == null)
			{
				root_ = node;
				return;
			}
			Node parent = root_;
			for (int axis = 0; ; axis = (axis + 1) % 3)
			{
				bool left = Coordinate(key, axis) < Coordinate(parent.Key, axis);
				Node next = left ? parent.Left : parent.Right;
				if (next == null)
				{
					if (left)
						parent.Left = node;
					else
						parent.Right = node;
					return;
				}
				parent = next;
			}
		}

		/// <summary>
		/// Returns whether a key lies in the box between minimum and maximum, borders included.
		/// </summary>
		public bool ContainsKeyInRange(Vector3 minimum, Vector3 maximum)
		{
			return ContainsKeyInRange(root_, 0, minimum, maximum);
		}

		private static bool ContainsKeyInRange(Node node, int axis, Vector3 minimum, Vector3 maximum)
		{
			if (node == null)
				return false;
			Vector3 key = node.Key;
			if (key.X >= minimum.X && key.X <= maximum.X && key.Y >= minimum.Y && key.Y <= maximum.Y &&
				key.Z >= minimum.Z && key.Z <= maximum.Z)
				return true;
			float k = Coordinate(key, axis);
			int nextAxis = (axis + 1) % 3;
			return (Coordinate(minimum, axis) < k && ContainsKeyInRange(node.Left, nextAxis, minimum, maximum)) ||
				(Coordinate(maximum, axis) >= k && ContainsKeyInRange(node.Right, nextAxis, minimum, maximum));
		}

		private static float Coordinate(Vector3 v, int axis)
		{
			return axis == 0 ? v.X : axis == 1 ? v.Y : v.Z;
		}

		private sealed class Node
		{
			public Node(Vector3 key, T value)
			{
				Key = key;
				Value = value;
			}

			public readonly Vector3 Key;
			public readonly T Value;
			public Node Left;
			public Node Right;
		}

		private Node root_;
	}
}
