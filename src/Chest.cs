/*
 * Plays the chest's opening animation when the player collides with it, spawns a ring of randomly
 * chosen bonus prefabs on the first contact only, then destroys the chest two seconds after that
 * first opening.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class Chest : MonoBehaviour
{
    private Animator _animator;
    public int numberOfBonusSpawned;
    public GameObject[] bonusesContained;
    private const float RADIUS = 1.8f;
    private const int TIME_TO_DESTROY_CHEST = 2;
    private bool opened;
    private float openingTime;
    
    private void Start()
    {
        _animator = GetComponent<Animator>();
    }

    private void Update()
    {
        // The destroy timer runs only after the first opening, since openingTime is set once.
        if (opened && Time.time - openingTime >= TIME_TO_DESTROY_CHEST)
        {
            Destroy(gameObject);
        }
    }
    
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.collider.gameObject.CompareTag("Player"))
        {
            _animator.SetTrigger("openChest");
            // The animation trigger fires on every player contact, but only the first spawns
            // bonuses.
            if (!opened)
            {
                opened = true;
                openingTime = Time.time;
                // The angle step uses integer division. With 4 bonuses they sit at 0, 90, 180 and
                // 270 degrees, 1.8 units out. With 7 the step is 51, leaving a wider gap between
                // the last bonus and 0 degrees.
                for (int i = 0, x = 0; i < numberOfBonusSpawned; i++, x += 360/numberOfBonusSpawned) {
                    double angle = x * System.Math.PI / 180.0;
                    Instantiate(
                        bonusesContained[Random.Range(0, bonusesContained.Length)],
                        new Vector3(transform.position.x + (float) (System.Math.Cos(angle) * RADIUS), transform.position.y + (float) (System.Math.Sin(angle) * RADIUS), 1)
                        , Quaternion.identity);
                }
            }
        }
    }
}
