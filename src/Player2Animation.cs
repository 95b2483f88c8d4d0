/*
 * Drives the second player's animator and health bar from frame polling and collisions. Each
 * Update reads the TextMesh tagged "score2". When its text differs from the last value stored in
 * deger and is not "0", it fires the attack trigger and stores the parsed number. Update then
 * sizes the bar from can and sets the dead flag. A trigger contact with an object named
 * "Kunai(Clone)" destroys that object, fires the damage trigger and removes 10 health.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player2Animation : MonoBehaviour
{
    public Animator myAnimator;
    public bool aktif;
    public Image canbaric;
    public float can = 100f;
    [SerializeField]
    private GameObject kunaiPrefab;
    int deger = 0;
    // Start is called before the first frame update
    void Start()
    {
         myAnimator = GetComponent<Animator>();
    }
    void Update()
    { 
        // For example, text "3" while deger is 0 fires one attack, then deger becomes 3, so later
        // frames skip this until the text changes again.
        if(GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text != deger.ToString()&& GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text != "0")
            {
                kunaiAttack();
                deger = System.Convert.ToInt32(GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text);
            }
         // can 100 gives bar scale 1; each 10-point hit shrinks it by 0.1, down to 0.
         float value = can < 0 ? 0 : can / 100;
         canbaric.transform.localScale = new Vector3(value, 1, 1);
         // The flag is rewritten every frame, so raising can back to 1 or more clears it.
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
        // The spawn point is 1.2 units left of and 0.4 above this player, with the kunai rotated
        // -180 degrees.
        Vector2 position = new Vector3(transform.position.x - 1.2f, transform.position.y + 0.4f, transform.position.z);
        Instantiate(kunaiPrefab,position,Quaternion.Euler(new Vector3(0,0,-180)));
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
        // The match is on the exact instantiated clone name.
        if (other.gameObject.name == "Kunai(Clone)")
        {
            Destroy(other.gameObject);
            Debug.Log("vurdu");
            takeDamage();
            can -= 10;
        }
    }
}
