/*
 * Drifts a pickup sprite along negative local z, fast at first and slowing to a stop, then
 * destroys it after 60 physics steps.
 */
using UnityEngine;

namespace NasuPinball.Nasu
{
    /// <summary>
    /// Eggplant Get sprite script.
    /// </summary>
    public class EggplantGet : MonoBehaviour
    {
        int timer = 60;
        private void Start()
        {
            GetComponent<LocalSpriteStorage>().SetSkin(Game.SkinIndex);
        }
        private void FixedUpdate()
        {
            // Step size is (timer/60)²/10: 0.1 on the first step and 0.025 at timer 30.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - Mathf.Pow(timer / 60f, 2) / 10);
            if (timer > 0)
            {
                timer--;
                if (timer == 0)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
