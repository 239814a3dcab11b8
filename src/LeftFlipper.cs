using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// User defined script that represents the left flipper.
    /// </summary>
    public class LeftFlipper : Flipper
    {
        /// <summary>
        /// The left flipper rotates toward negative angles.
        /// </summary>
        protected override bool Inverted => true;
    }
}
