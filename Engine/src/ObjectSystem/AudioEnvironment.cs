/*
 * Holds a world's environmental audio settings (rolloff model, rolloff factor, air absorption and
 * Doppler factor) and mirrors them onto GameWorld.Environment. Each setter stores the value in a
 * field and pushes it at once if the component is attached to a world. OnGameWorldChanged pushes
 * all four when a world is attached, so values set before attachment still take effect.
 */
using System;
using System.ComponentModel;
using Engine.Audio;

namespace Engine.ObjectSystem
{
    [Category("Audio")]
    [GameWorldComponent()]
    public class AudioEnvironment : Component
    {
        private RolloffModel rolloffModel_;
        /// <summary>
        /// These defaults (1 for rolloff and Doppler, 0 for air absorption) are what a world
        /// receives on attachment if no setter was called.
        /// </summary>
        private float rolloffFactor_ = 1.0f;
        private float airAbsorptionFactor_;
        private float dopplerFactor_ = 1.0f;

        [Category("Environmental audio")]
        public RolloffModel RolloffModel
        {
            get { return rolloffModel_; }
            set { rolloffModel_ = value; if (GameWorld != null) GameWorld.Environment.RolloffModel = rolloffModel_; }
        }

        [Category("Environmental audio")]
        [TypeConverter(typeof(PercentageConverter))]
        public float RolloffFactor
        {
            get { return rolloffFactor_; }
            // Negative input is clamped to zero, e.g. -0.5 is stored as 0. There is no upper
            // bound, so 2.0 (200% in the percentage converter) passes through unchanged.
            set { rolloffFactor_ = System.Math.Max(value, 0.0f); if (GameWorld != null) GameWorld.Environment.RolloffFactor = rolloffFactor_; }
        }

        [Category("Environmental audio")]
        [TypeConverter(typeof(PercentageConverter))]
        public float AirAbsorptionFactor
        {
            get { return airAbsorptionFactor_; }
            set { airAbsorptionFactor_ = System.Math.Max(value, 0.0f); if (GameWorld != null) GameWorld.Environment.AirAbsorptionFactor = airAbsorptionFactor_; }
        }

        [Category("Environmental audio")]
        [TypeConverter(typeof(PercentageConverter))]
        public float DopplerFactor
        {
            get { return dopplerFactor_; }
            set { dopplerFactor_ = System.Math.Max(value, 0.0f); if (GameWorld != null) GameWorld.Environment.DopplerFactor = dopplerFactor_; }
        }

        protected override void OnGameWorldChanged(EventArgs e)
        {
            base.OnGameWorldChanged(e);

            // On detach GameWorld is null, so nothing is pushed and the old environment values are
            // left in place.
            if (GameWorld != null)
            {
                GameWorld.Environment.RolloffModel = rolloffModel_;
                GameWorld.Environment.RolloffFactor = rolloffFactor_;
                GameWorld.Environment.AirAbsorptionFactor = airAbsorptionFactor_;
                GameWorld.Environment.DopplerFactor = dopplerFactor_;
            }
        }
    }
}
