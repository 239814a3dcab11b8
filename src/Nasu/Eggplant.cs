/*
 * Moves a collectible eggplant each physics step while CanMove is set: a normal one along negative
 * y, a bonus one along negative x. When a pinball touches it, it adds 5 points, plus one life for
 * the bonus kind. It then places a score sprite at the eggplant's x, asks the map to schedule the
 * 1up sprite for the bonus kind, plays its sound and hands itself back to the map through
 * RemoveEggplant. Passing below -16 on either axis also hands it back.
 */
using UnityEngine;

namespace NasuPinball.Nasu
{
    /// <summary>
    /// Eggplant script.
    /// </summary>
    public class Eggplant : MonoBehaviour
    {
        private NasuMap map;
        [SerializeField]
        private bool isBonus;
        [SerializeField]
        private GameObject sprite500;
        [SerializeField]
        private GameObject sprite1up;
        [SerializeField]
        private AudioSource eggplantSource;
        private Rigidbody2D body;
        private bool canMove = true;
        Vector2 eggplantVector = new Vector2(0, -0.05f);
        Vector2 bonusVector = new Vector2(-0.05f, 0);
        /// <summary>
        /// The is bonus.
        /// </summary>
        public bool IsBonus
        {
            get => isBonus;
        }
        /// <summary>
        /// The can move.
        /// </summary>
        public bool CanMove
        {
            get => canMove;
            set => canMove = value;
        }
        /// <summary>
        /// The sprite1up.
        /// </summary>
        public GameObject Sprite1up
        {
            get => sprite1up;
        }
        private void Start()
        {
            map = GetComponentInParent<NasuMap>();
            body = GetComponent<Rigidbody2D>();
            eggplantSource.volume = Game.SfxVolume / 100f;
        }
        private void FixedUpdate()
        {
            if (body.position.x < -16 || body.position.y < -16)
            {
                map.RemoveEggplant(gameObject);
            }

            if (canMove)
            {
                if (isBonus)
                {
                    body.MovePosition(body.position + bonusVector);
                }
                else
                {
                    body.MovePosition(body.position + eggplantVector);
                }

            }
        }
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.gameObject.GetComponent<Pinball>() != null)
            {

                if (isBonus)
                {
                    map.Score += 5;
                    map.Lives += 1;
                }
                else
                {
                    map.Score += 5;
                }
                // Height is fixed at 1.5 in the map's local space, while x and z follow the
                // eggplant, so the score sprite appears above the pickup point.
                Vector3 sprite500Pos = new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z);
                GameObject sprite500Instance = Instantiate(sprite500);
                sprite500Instance.transform.SetParent(map.transform);
                sprite500Instance.transform.localPosition = sprite500Pos;
                sprite500Instance.transform.localEulerAngles = transform.localEulerAngles;
                if (isBonus)
                {
                    map.Sprite1upSetup(sprite500Pos);
                }

                eggplantSource.Play();
                // RemoveEggplant deactivates this object. For the normal eggplant it also restarts
                // the map's respawn delay.
                map.RemoveEggplant(gameObject);
            }
        }
    }
}
