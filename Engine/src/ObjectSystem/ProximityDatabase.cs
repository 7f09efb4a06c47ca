using System;
using System.Collections.Generic;

using Engine.Generics;
using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Answers which of its tokens lie within a radius of a location.
	/// </summary>
	public class ProximityDatabase<T>
	{
		/// <summary>
		/// Initializes a database for tokens within bounds, divided into a number of cells on
		/// each axis. Queries test every token, so the bounds and the subdivisions only describe
		/// the space and do not limit it.
		/// </summary>
		public ProximityDatabase(AxisAlignedBox bounds, int nSubdivisions)
		{
		}

		/// <summary>
		/// Adds a token; a token belongs to one database at a time.
		/// </summary>
		public void Add(ProximityToken<T> token)
		{
			if (token.Database != null)
				token.Database.Remove(token);
			tokens_.Add(token);
			token.Database = this;
		}

		public bool Remove(ProximityToken<T> token)
		{
			if (!tokens_.Remove(token))
				return false;
			token.Database = null;
			return true;
		}

		public void Clear()
		{
			foreach (ProximityToken<T> token in tokens_)
				token.Database = null;
			tokens_.Clear();
		}

		/// <summary>
		/// Calls a delegate for every value within a radius of a location.
		/// </summary>
		public void ForEachObjectInLocality(Vector3 location, float radius, ProximityDelegate<T> appliedDelegate)
		{
			foreach (ProximityToken<T> token in Within(location, radius, null))
				appliedDelegate(token.Value);
		}

		public bool IsAnyNeighborWithinRadius(Vector3 location, float radius, T ignoreValue)
		{
			return IsAnyNeighborWithinRadius(location, radius, Except(ignoreValue, null));
		}

		public bool IsAnyNeighborWithinRadius(Vector3 location, float radius, Predicate<T> match)
		{
			foreach (ProximityToken<T> token in Within(location, radius, match))
				return true;
			return false;
		}

		public T FindNearestNeighborWithinRadius(Vector3 location, float radius, T ignoreValue)
		{
			return FindNearestNeighborWithinRadius(location, radius, Except(ignoreValue, null));
		}

		public T FindNearestNeighborWithinRadius(Vector3 location, float radius, T ignoreValue, Predicate<T> match)
		{
			return FindNearestNeighborWithinRadius(location, radius, Except(ignoreValue, match));
		}

		/// <summary>
		/// Returns the nearest value within a radius that matches, or the default value.
		/// </summary>
		public T FindNearestNeighborWithinRadius(Vector3 location, float radius, Predicate<T> match)
		{
			NearestNeighborCollection<T> nearest = FindNearestNeighborsWithinRadius(location, radius, 1, match);
			return nearest.Count > 0 ? nearest[0] : default(T);
		}

		public NearestNeighborCollection<T> FindNearestNeighborsWithinRadius(Vector3 location, float radius, int count, T ignoreValue)
		{
			return FindNearestNeighborsWithinRadius(location, radius, count, Except(ignoreValue, null));
		}

		public NearestNeighborCollection<T> FindNearestNeighborsWithinRadius(Vector3 location, float radius, int count, T ignoreValue, Predicate<T> match)
		{
			return FindNearestNeighborsWithinRadius(location, radius, count, Except(ignoreValue, match));
		}

		/// <summary>
		/// Returns at most count of the nearest values within a radius that match.
		/// </summary>
		public NearestNeighborCollection<T> FindNearestNeighborsWithinRadius(Vector3 location, float radius, int count, Predicate<T> match)
		{
			NearestNeighborCollection<T> result = new NearestNeighborCollection<T>(count);
			foreach (ProximityToken<T> token in Within(location, radius, match))
			{
				Vector3 offset = token.Location - location;
				result.Add(token.Value, offset.MagnitudeSquared);
			}
			return result;
		}

		public NearestNeighborCollection<T> FindAllNeighborsWithinRadius(Vector3 location, float radius, T ignoreValue)
		{
			return FindAllNeighborsWithinRadius(location, radius, Except(ignoreValue, null));
		}

		public NearestNeighborCollection<T> FindAllNeighborsWithinRadius(Vector3 location, float radius, T ignoreValue, Predicate<T> match)
		{
			return FindAllNeighborsWithinRadius(location, radius, Except(ignoreValue, match));
		}

		/// <summary>
		/// Returns all values within a radius that match; an empty collection when none does.
		/// </summary>
		public NearestNeighborCollection<T> FindAllNeighborsWithinRadius(Vector3 location, float radius, Predicate<T> match)
		{
			NearestNeighborCollection<T> result = new NearestNeighborCollection<T>();
			foreach (ProximityToken<T> token in Within(location, radius, match))
			{
				Vector3 offset = token.Location - location;
				result.Add(token.Value, offset.MagnitudeSquared);
			}
			return result;
		}

		public int CountAllNeighborsWithinRadius(Vector3 location, float radius, T ignoreValue)
		{
			return CountAllNeighborsWithinRadius(location, radius, Except(ignoreValue, null));
		}

		public int CountAllNeighborsWithinRadius(Vector3 location, float radius, T ignoreValue, Predicate<T> match)
		{
			return CountAllNeighborsWithinRadius(location, radius, Except(ignoreValue, match));
		}

		public int CountAllNeighborsWithinRadius(Vector3 location, float radius, Predicate<T> match)
		{
			int count = 0;
			foreach (ProximityToken<T> token in Within(location, radius, match))
				count++;
			return count;
		}

		private IEnumerable<ProximityToken<T>> Within(Vector3 location, float radius, Predicate<T> match)
		{
			float radiusSquared = radius * radius;
			foreach (ProximityToken<T> token in tokens_.ToArray())
			{
				Vector3 offset = token.Location - location;
				if (offset.MagnitudeSquared <= radiusSquared && (match == null || match(token.Value)))
					yield return token;
			}
		}

		private static Predicate<T> Except(T ignoreValue, Predicate<T> match)
		{
			return delegate(T value) {
				return !EqualityComparer<T>.Default.Equals(value, ignoreValue) && (match == null || match(value));
			};
		}

		private readonly List<ProximityToken<T>> tokens_ = new List<ProximityToken<T>>();
	}
}
