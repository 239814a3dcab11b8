using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// User-defined script that represents a map bounds for map exits.
    /// </summary>
    public class MapBounds : GameMapComponent
    {
        protected override void ComponentStart()
        {
            
        }
        /// <summary>
        /// A ball is counted as lost once it leaves the bounds trigger, not when it enters it.
        /// </summary>
        private void OnTriggerExit2D(Collider2D collision)
        {
            map.ExitTrigger(collision);
        }
    }
}
