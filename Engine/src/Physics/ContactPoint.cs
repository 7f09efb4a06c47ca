using System;
using System.ComponentModel;

namespace Engine.Physics
{
    /// <summary>Represents a contact point that is created during a collision.</summary>
    [TypeConverter(typeof(ValueTypeConverter))]
    public struct ContactPoint
    {
        #region global operators
        /// <summary>
        /// Returns true if one structure is equal to another.
        /// </summary>
        /// <param name='lhs'>
        /// The left hand side of the comparison.
        /// </param>
        /// <param name='rhs'>
        /// The right hand side of the comparison.
        /// </param>
        public static bool operator ==(ContactPoint lhs, ContactPoint rhs)
        {
            // Equality compares every field exactly, including the float fields, so two contacts
            // that differ only by rounding are unequal. It must stay in step with Equals and
            // GetHashCode.
            return 	(
                lhs.worldPositionOnA_ == rhs.worldPositionOnA_ &&
                lhs.worldPositionOnB_ == rhs.worldPositionOnB_ &&
                lhs.positionOnA_ == rhs.positionOnA_ &&
                lhs.positionOnB_ == rhs.positionOnB_ &&
                lhs.worldNormal_ == rhs.worldNormal_ &&
                lhs.distance_ == rhs.distance_ &&
                lhs.appliedImpulse_ == rhs.appliedImpulse_ &&
                lhs.lifetime_ == rhs.lifetime_ &&
                lhs.lifetimeInTicks_ == rhs.lifetimeInTicks_);
        }
        
        /// <summary>
        /// Returns true if one structure is not equal to another.
        /// </summary>
        /// <param name='lhs'>
        /// The left hand side of the comparison.
        /// </param>
        /// <param name='rhs'>
        /// The right hand side of the comparison.
        /// </param>
        public static bool operator !=(ContactPoint lhs, ContactPoint rhs)
        {
            return !(lhs == rhs);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns true if an object is equal to this contact point.
        /// </summary>
        /// <param name='other'>
        /// The object to test against.
        /// </param>
        public override bool Equals(object other)
        {
            // Any non-ContactPoint, including null, falls through and returns false.
            if (other is ContactPoint)
            {
                var t = (ContactPoint)other;
                // This must compare the same fields as operator == so that both forms of equality
                // agree.
                return (worldPositionOnA_ == t.worldPositionOnA_ &&
                    worldPositionOnB_ == t.worldPositionOnB_ &&
                    positionOnA_ == t.positionOnA_ &&
                    positionOnB_ == t.positionOnB_ &&
                    worldNormal_ == t.worldNormal_ &&
                    distance_ == t.distance_ &&
                    appliedImpulse_ == t.appliedImpulse_ &&
                    lifetime_ == t.lifetime_ &&
                    lifetimeInTicks_ == t.lifetimeInTicks_);
            }
            return false;
        }

        /// <summary>
        /// Gets a hash code for this contact point.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of all field hashes keeps equal contacts on equal hashes. Because XOR is
            // order-free, exchanging the A and B positions alone leaves the hash unchanged; only
            // the negated normal in Swap can change it.
            return
                worldPositionOnA_.GetHashCode() ^
                worldPositionOnB_.GetHashCode() ^
                positionOnA_.GetHashCode() ^
                positionOnB_.GetHashCode() ^
                worldNormal_.GetHashCode() ^
                distance_.GetHashCode() ^
                appliedImpulse_.GetHashCode() ^
                lifetime_.GetHashCode() ^
                lifetimeInTicks_.GetHashCode();
        }

        /// <summary>
        /// Gets the world position where contact has occurred.
        /// </summary>
        public Math.Vector3 WorldPosition { get { return worldPositionOnA_; } }

        /// <summary>
        /// Gets the world positions where contact has occurred on each
        /// colliding body.
        /// </summary>
        public Math.Vector3[] GetWorldPositions() { return new Math.Vector3[] { worldPositionOnA_, worldPositionOnB_ }; }

        /// <summary>
        /// Gets the absolute oriented point on colliding body A.
        /// </summary>
        public Math.Vector3 Position { get { return positionOnA_; } }

        /// <summary>
        /// Gets the absolute oriented point on each colliding body.
        /// </summary>
        public Math.Vector3[] GetPositions() { return new Math.Vector3[] { positionOnA_, positionOnB_ }; }

        /// <summary>
        /// Gets the 'colliding normal', in world units, in this contact point.
        /// </summary>
        public Math.Vector3 WorldNormal { get { return worldNormal_; } }

        /// <summary>
        /// Gets the distance between the colliding bodies.
        /// </summary>
        public float Distance { get { return distance_; } }

        /// <summary>
        /// Gets the amount of impulse after collision calculation.
        /// </summary>
        public float AppliedImpulse { get { return appliedImpulse_; } }

        /// <summary>
        /// Gets the time (in seconds) since this contact point was created.
        /// </summary>
        public float Lifetime { get { return lifetime_; } }

        /// <summary>
        /// Gets the time (in ticks) since this contact point was created.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int LifetimeInTicks { get { return lifetimeInTicks_; } }

        /// <summary>
        /// Returns a copy of this contact point with the world positions on A and B,
        /// the positions on A and B swapped and the world normal reversed.
        /// </summary>
        public ContactPoint Swap()
        {
            // ContactPoint is a struct, so this is a copy and the instance Swap is called on is
            // never modified.
            var t = this;
            // World positions and local positions are exchanged as pairs, so each point stays in
            // its own space.
            var temp = t.worldPositionOnA_;
            t.worldPositionOnA_ = t.worldPositionOnB_;
            t.worldPositionOnB_ = temp;
            temp = t.positionOnA_;
            t.positionOnA_ = t.positionOnB_;
            t.positionOnB_ = temp;
            // The normal is negated so it points the same way relative to the new first body.
            // Distance, impulse and both lifetimes describe the pair as a whole and are kept as
            // they are.
            t.worldNormal_ = -t.worldNormal_;
            return t;
        }
        #endregion

        #region private fields

        /// <summary>
        /// No field is assigned in this type, so a default ContactPoint has zero vectors and zero
        /// values throughout, and two defaults compare equal.
        /// </summary>
        Math.Vector3 worldPositionOnA_;

        Math.Vector3 worldPositionOnB_;

        Math.Vector3 positionOnA_;

        Math.Vector3 positionOnB_;

        Math.Vector3 worldNormal_;

        float distance_;

        float appliedImpulse_;

        float lifetime_;

        /// <summary>
        /// This is kept next to lifetime_ in seconds. Both take part in equality, so two contacts
        /// with the same seconds but different tick counts are unequal.
        /// </summary>
        int lifetimeInTicks_;
        
		#endregion
    }
}
