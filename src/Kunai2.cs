using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]

public class Kunai2 : MonoBehaviour
{
    [SerializeField]
    private float speed;
    private Rigidbody2D myRigidbody;
    private Vector2 direction;
    int angle=-180;
    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        direction = Vector2.left;
    }

    // Fixed update is called at a fixed frame rate
    void FixedUpdate()
    {
        myRigidbody.velocity = direction * speed;
        angle -= 10;
        // Each physics step turns the blade 10 more degrees, so it spins; starting at -180 matches
        // the spawn rotation used in Player2Animation.
        gameObject.transform.eulerAngles = new Vector3(0, 0, angle);
    }
    // Update is called once per frame
    void Update()
    {
    }

    private void OnBecameInvisible()
    {
        // Blades leave once no camera renders them, so misses do not pile up.
        Destroy(gameObject);
    }
}
