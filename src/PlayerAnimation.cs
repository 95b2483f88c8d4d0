/*
 * Handles the first player's health bar, animator flags and kunai spawning without any score
 * polling. Each Update scales the bar from can and sets dead below 1. Trigger contact with an
 * object named "Kunai2(Clone)" destroys it and costs 10 health.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAnimation : MonoBehaviour
{
    public Animator myAnimator;
    public bool aktif;
    public Image canbaric;
    public float can = 100f;
    [SerializeField]
    private GameObject kunaiPrefab;
    // Start is called before the first frame update
    void Start()
    {
         myAnimator = GetComponent<Animator>();
    }
    void Update()
    {
         // Health 50 gives scale 0.5, and negative health clamps to 0.
         float value = can < 0 ? 0 : can / 100;
         canbaric.transform.localScale = new Vector3(value, 1, 1);
         if(can < 1)
         {
             dead(true);
         }
        else
        {
            dead(false);
        }
    }
    public void throwKunai(int value)
    {
        // The point sits 1.2 units right and 0.4 above this player. The z offset is dropped when
        // stored in the Vector2.
        Vector2 position = new Vector3(transform.position.x + 1.2f, transform.position.y + 0.4f, transform.position.z + 5);
        Instantiate(kunaiPrefab,position,Quaternion.identity);
    }

    public void kunaiAttack(){
        myAnimator.SetTrigger("attack1");
    }

    public void takeDamage(){
        myAnimator.SetTrigger("takedamage");
    }

    public void dead(bool check){
        myAnimator.SetBool("dead", check);
    }

     private void OnTriggerEnter2D(Collider2D other)
    {
        // Ten hits take can from 100 to 0, which sets dead.
        if (other.gameObject.name == "Kunai2(Clone)")
        {
            Destroy(other.gameObject);
            Debug.Log("vurdu");
            takeDamage();
            can -= 10;

        }
    }
}
