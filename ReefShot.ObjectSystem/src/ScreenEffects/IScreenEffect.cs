using Engine.Graphics;

namespace ReefShot.ObjectSystem.ScreenEffects
{
    /// <summary>
    /// A timed screen effect that is updated and drawn until Finished becomes true, after which its
    /// owner can drop it.
    /// </summary>
    public interface IScreenEffect
    {
        /// <summary>
        /// Gets value indicating whether effect is already was completed.
        /// </summary>
        bool Finished { get; }

        /// <summary>
        /// Updates effect in single logical step.
        /// </summary>
        void Update(float time, float timeStep);

        /// <summary>
        /// Draws this effect.
        /// </summary>
        void Render(Renderer renderer, Camera camera);
    }
}
