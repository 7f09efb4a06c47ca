/*
 * Lets an object placed in a proximity database query its surroundings. Each query forwards to the
 * inherited Database, passing the sensor's current Location and, for all but the locality walk,
 * its own Value, along with the caller's radius, count or filter. Most queries come in pairs, the
 * second adding a Predicate<T> filter on candidates. When no database is attached, queries fall
 * back to an empty answer: no callback, false, default(T), a null collection or zero.
 */
using System;
using Engine.Generics;
using Engine.Math;

namespace Engine.ObjectSystem
{
    public class ProximitySensor<T> : ProximityToken<T>
    {
        public ProximitySensor()
        {
        }
        
        public ProximitySensor(T value)
            : base(value)
        {
        }
        
        public ProximitySensor(T value, Vector3 location)
            : base(value, location)
        {
        }

        /// <summary>
        /// With no database attached the delegate is never invoked; otherwise the database walks
        /// the locality around the current Location.
        /// </summary>
        public void ForEachObjectInLocality(float radius, ProximityDelegate<T> appliedDelegate)
        {
            if (Database != null)
            {
                Database.ForEachObjectInLocality(Location, radius, appliedDelegate);
            }
        }

        public bool IsAnyNeighborWithinRadius(float radius)
        {
            return Database != null && Database.IsAnyNeighborWithinRadius(Location, radius, Value);
        }

        /// <summary>
        /// Gets its answer from the full filtered count being above zero rather than from a
        /// dedicated any-check.
        /// </summary>
        public bool IsAnyNeighborWithinRadius(float radius, Predicate<T> match)
        {
            return Database != null && Database.CountAllNeighborsWithinRadius(Location, radius, Value, match) > 0;
        }

        public T FindNearestNeighborWithinRadius(float radius)
        {
            if (Database != null)
            {
                return Database.FindNearestNeighborWithinRadius(Location, radius, Value);
            }
            // When detached the result is default(T), which is null for reference types and
            // zero-valued for value types.
            return default(T);
        }

        public T FindNearestNeighborWithinRadius(float radius, Predicate<T> match)
        {
            if (Database != null)
            {
                return Database.FindNearestNeighborWithinRadius(Location, radius, Value, match);
            }
            return default(T);
        }

        public NearestNeighborCollection<T> FindNearestNeighborsWithinRadius(float radius, int count)
        {
            if (Database != null)
            {
                return Database.FindNearestNeighborsWithinRadius(Location, radius, count, Value);
            }
            // Detached sensors return null, not an empty collection, so callers must check before
            // enumerating.
            return null;
        }

        public NearestNeighborCollection<T> FindNearestNeighborsWithinRadius(float radius, int count, Predicate<T> match)
        {
            if (Database != null)
            {
                return Database.FindNearestNeighborsWithinRadius(Location, radius, count, Value, match);
            }
            return null;
        }

        public NearestNeighborCollection<T> FindAllNeighborsWithinRadius(float radius)
        {
            if (Database != null)
            {
                return Database.FindAllNeighborsWithinRadius(Location, radius, Value);
            }
            return null;
        }

        public NearestNeighborCollection<T> FindAllNeighborsWithinRadius(float radius, Predicate<T> match)
        {
            if (Database != null)
            {
                return Database.FindAllNeighborsWithinRadius(Location, radius, Value, match);
            }
            return null;
        }

        public int CountAllNeighborsWithinRadius(float radius)
        {
            if (Database != null)
            {
                return Database.CountAllNeighborsWithinRadius(Location, radius, Value);
            }
            // Returns zero when detached, so the count needs no null check.
            return 0;
        }

        public int CountAllNeighborsWithinRadius(float radius, Predicate<T> match)
        {
            if (Database != null)
            {
                return Database.CountAllNeighborsWithinRadius(Location, radius, Value, match);
            }
            return 0;
        }
    }
}
