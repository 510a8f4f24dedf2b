using UnityEngine;

namespace Assets.Scripts
{
    public static class Constants
    {
        // Used to determine at which point we have deemed the bird to have stopped
        public static readonly float MinVelocity = 0.05f;

        // Public so that the bird can reduce it's size after being thrown
        public static readonly float BirdColliderRadiusNormal = 0.235f;

        /// <summary>
        /// Kept until OnThrow switches to the normal radius.
        /// </summary>
        public static readonly float BirdColliderRadiusBig = 0.5f;
    }
}
