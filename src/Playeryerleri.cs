/*
 * Shows one of six objects for the second side based on its score. Each frame, Update reads the
 * text mesh tagged score2, and for "0" through "5" activates the matching oyuncu2N ("0" gives
 * oyuncu21, "5" gives oyuncu26) while deactivating the other five. The tagged object is looked up
 * again for every comparison, so score changes made elsewhere show up on the next frame.
 */
using UnityEngine;

public class Playeryerleri : MonoBehaviour
{
    public GameObject oyuncu11, oyuncu12,oyuncu13,oyuncu14,oyuncu15,oyuncu16;
    public GameObject oyuncu21, oyuncu22, oyuncu23, oyuncu24, oyuncu25, oyuncu26;
    public PlayerAnimation playerscript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "0")
        {
        }
        if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "1")
        {
        }
        if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "2")
        {

        }
        if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "3")
        {
        }
        if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "4")
        {
        }
        if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "5")
        {
        }
        // Any text other than "0" to "5" matches no branch, so whichever object was last activated
        // stays visible. For example, at "7", oyuncu26 remains active from score 5.
        if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "0")
        {
            oyuncu21.SetActive(true);
            oyuncu22.SetActive(false);
            oyuncu23.SetActive(false);
            oyuncu24.SetActive(false);
            oyuncu25.SetActive(false);
            oyuncu26.SetActive(false);
        }
        // After any matching branch, exactly one object is active, because each branch turns on
        // its own object and turns off the other five.
        if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "1")
        {
            oyuncu22.SetActive(true);
            oyuncu21.SetActive(false);
            oyuncu23.SetActive(false);
            oyuncu24.SetActive(false);
            oyuncu25.SetActive(false);
            oyuncu26.SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "2")
        {
            oyuncu23.SetActive(true);
            oyuncu22.SetActive(false);
            oyuncu21.SetActive(false);
            oyuncu24.SetActive(false);
            oyuncu25.SetActive(false);
            oyuncu26.SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "3")
        {
            oyuncu24.SetActive(true);
            oyuncu22.SetActive(false);
            oyuncu23.SetActive(false);
            oyuncu21.SetActive(false);
            oyuncu25.SetActive(false);
            oyuncu26.SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "4")
        {
            oyuncu25.SetActive(true);
            oyuncu22.SetActive(false);
            oyuncu23.SetActive(false);
            oyuncu24.SetActive(false);
            oyuncu21.SetActive(false);
            oyuncu26.SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "5")
        {
            oyuncu26.SetActive(true);
            oyuncu22.SetActive(false);
            oyuncu23.SetActive(false);
            oyuncu24.SetActive(false);
            oyuncu25.SetActive(false);
            oyuncu21.SetActive(false);
        }



    }
    
}
