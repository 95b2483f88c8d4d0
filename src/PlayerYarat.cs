/*
 * Runs a three-round arithmetic quiz. Oyun builds a question and four answer buttons, the ButtonN
 * handlers check the tapped answer and ask for the next one, and Update watches the text meshes
 * tagged score1 and score2 to end each round. Round 1 uses addition, round 2 subtraction and round
 * 3 multiplication, chosen by the oyun1, oyun2 and oyun3 flags. The oyuniptal flags make Update
 * check only the current round's threshold of 10, 20 or 30. Round winners earn 100 money, and the
 * final total decides the result text and is added to the saved Score preference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PlayerYarat : MonoBehaviour
{
    /// <summary>
    /// Player1winN and Player2winN are round markers: at the end of round N, Update makes one of
    /// them interactable, depending on which side reached that round's score first.
    /// </summary>
    public Button btn1, btn2, btn3, btn4, Player1win1, Player1win2, Player1win3, Player2win1, Player2win2, Player2win3;
    public Text textSaniye, textWhoWin, textRound;
    /// <summary>
    /// Hold the button labels as they are after each Oyun call; the ButtonN handlers parse these
    /// cached strings, not the live labels.
    /// </summary>
    private string btn1text, btn2text, btn3text, btn4text;
    public GameObject panel, panel2;
    public Text playermoney;
    /// <summary>
    /// Four answer choices. Slots 0-2 are distractors from RandomSayi, and Oyun always overwrites slot
    /// 3 with the correct result.
    /// </summary>
    private int[] randomsayi = new int[4];
    /// <summary>
    /// A permutation of 0-3 from RandomButton. Button k shows randomsayi[randombutton[k]], so the
    /// correct slot 3 lands on a random button; for example, {2,3,0,1} puts the answer on btn2.
    /// </summary>
    private int[] randombutton = new int[4];
    /// <summary>
    /// sonuc holds the correct answer to the current question and is the value every ButtonN
    /// handler compares against.
    /// </summary>
    private int sayi1, sayi2, sonuc;
    public CokOyuncuHareket cg;
    public CokOyuncuBaglanti cgb;
    public PlayerAnimation playerscriptgirl;
    public PlayerAnimation playerscriptmen;
    public Player2Animation player2Script;
    /// <summary>
    /// Select the operation Oyun uses: oyun1 is addition, oyun2 subtraction and oyun3
    /// multiplication. Update moves the true flag forward at each round end.
    /// </summary>
    public bool oyun1 = true;
    public bool oyun2=false,oyun3=false;
    /// <summary>
    /// Gate Update's round checks so only the current round's threshold is watched. Each round's
    /// end clears its own flag and sets the next one, so a round is paid out once.
    /// </summary>
    public bool oyuniptal=true,oyuniptal2=false,oyuniptal3=false;
    private int Player1Money;
    private int Player2Money;
    /// <summary>
    /// Lets the final-round payout and the Score update run only on the first frame the round 3 end
    /// is seen.
    /// </summary>
    private bool sonmoney = true;
    public Text sonkazanma;
    /// <summary>
    /// Count of wrong answers. The fifth wrong answer triggers the penalty panel in Update, which
    /// later resets the count to zero.
    /// </summary>
    private int yanlis;
    public GameObject panelYanlis;
    /// <summary>
    /// Seconds the round result panel stays up before the next round starts; it is reset to 6 after
    /// each round change.
    /// </summary>
    private float timer = 6f;
    private float timeryanlis = 5f;
    void Start()
    {
        // Builds the first question; oyun1 starts true, so it is an addition.
        Oyun();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    private void Update()
    {
        // From the fifth wrong answer, the panel stays up until timeryanlis runs out, about five
        // seconds. After that the count starts over from zero.
        if(yanlis > 4)
        {
            timeryanlis -= Time.deltaTime;
            panelYanlis.SetActive(true);
            if (timeryanlis < 0f)
            {
                yanlis = 0;
                timeryanlis = 5f;
                panelYanlis.SetActive(false);
            }
        }
        if (oyuniptal)
        {
            // Round 1 ends when either score text reads "10". This block runs every frame until
            // the countdown finishes, so the panel, texts and markers are set again on each frame
            // while the timer drops.
            if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "10" || GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "10")
            {
                // The flags are switched before the countdown ends, so the Oyun call below already
                // builds a subtraction question.
                oyun1 = false;
                oyun2 = true;
                panel.SetActive(true);
                textSaniye.text = timer.ToString();
                textRound.text = "ROUND 1";
                if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "10")
                {
                    textWhoWin.text = "KAZANDıNıZ";
                    Player1win1.interactable = true;
                }
                else
                {
                    Player2win1.interactable = true;
                    textWhoWin.text = "KAYBETTiNiZ";
                }
                // The timer counts down from 6, so the panel shows for about five seconds; once it
                // drops below 1, the round is paid out and the scene is reset for round 2.
                if (timer < 1f)
                {
                    panel.SetActive(false);
                    if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "10")
                    {
                        Player1Money += 100;
                    }
                    else
                    {
                        Player2Money += 100;
                    }
                    // Both characters get full health back for the next round.
                    playerscriptgirl.can = 100f;
                    player2Script.can = 100f;
                    panel.SetActive(false);
                    Oyun();
                    timer = 6f;
                    // Both scores are pinned to 10, so round 2 ends when one side's text reaches
                    // "20", ten points later.
                    cg.score = 10f;
                    GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text = "10";
                    GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text = "10";
                    GameObject.FindGameObjectWithTag("islem").GetComponent<TextMesh>().text = "-";
                    // Switching to oyuniptal2 stops this block from paying again, even though the
                    // score texts still read "10".
                    oyuniptal = false;
                    oyuniptal2 = true;
                }
                else
                {
                    timer -= Time.deltaTime;
                }

            }
        }
        if (oyuniptal2)
        {
            // Same flow as round 1, with a threshold of 20. Multiplication comes next, and islem
            // is set to "x".
            if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "20" || GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "20")
            {
                oyun1 = false;
                oyun2 = false;
                oyun3 = true;
                panel.SetActive(true);
                textSaniye.text = timer.ToString();
                textRound.text = "ROUND 2";
                if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "20")
                {
                    textWhoWin.text = "KAZANDıNıZ";
                    Player1win2.interactable = true;
                }
                else
                {
                    textWhoWin.text = "KAYBETTiNiZ";
                    Player2win2.interactable = true;
                }
                textSaniye.text = timer.ToString();
                if (timer < 1f)
                {
                    panel.SetActive(false);
                    if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "20")
                    {
                        Player1Money += 100;
                    }
                    else
                    {
                        Player2Money += 100;
                    }
                    playerscriptgirl.can = 100f;
                    player2Script.can = 100f;
                    Oyun();
                    timer = 6f;
                    cg.score = 20f;
                    GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text = "20";
                    GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text = "20";
                    GameObject.FindGameObjectWithTag("islem").GetComponent<TextMesh>().text = "x";
                    oyuniptal2 = false;
                    oyuniptal3 = true;
                }
                else
                {
                    timer -= Time.deltaTime;
                }
            }
        }
        if (oyuniptal3)
        {
            // Round 3 is final: panel2 stays up with the countdown text hidden, and the result
            // remains until AnaMenu is used.
            if (GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text == "30" || GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "30")
            {
                oyun1 = false;
                oyun2 = false;
                oyun3 = false;
                panel2.SetActive(true);
                textSaniye.enabled = false;
                textRound.text = "ROUND 3";
                if (sonmoney)
                {
                    if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "30")
                    {
                        Player1Money += 100;
                        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + Player1Money);
                    }
                    else
                    {
                        Player2Money +=100;
                        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + Player1Money);
                    }
                    sonmoney = false;
                }

                if (GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text == "30")
                {
                    Player1win3.interactable = true;
                }
                else
                {
                    Player2win3.interactable = true;
                }
                // Each round win is worth 100, so more than 199 means player 1 won at least two of
                // the three rounds. For example, 100+0+100=200 wins, while a single round win of
                // 100 loses.
                if (Player1Money > 199)
                {
                    sonkazanma.text = "KAZANDıNıZ";
                }
                else
                {
                    sonkazanma.text = "KAYBETTiNiZ";
                }
                playermoney.text = Player1Money.ToString();
            }
        }

    }
    public void Oyun()
    {
        
        RandomSayi(); //aynı rastgele sayı denk gelmesin diye
        RandomButton();//aynı rastgele button denk denk gelmesin diye
        
        if (oyun1)
        {
            // Redraws the operands until the answer differs from each distractor, so exactly one
            // button is correct. For example, 37+58=95 is drawn again if a distractor is 95.
            do
            {
                sayi1 = Random.Range(0, 100);
                sayi2 = Random.Range(0, 100);
                sonuc = sayi1 + sayi2;
            } while (sonuc == randomsayi[0] || sonuc == randomsayi[1] || sonuc == randomsayi[2]);
            randomsayi[3] = sonuc;
            btn1.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[0]]);
            btn2.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[1]]);
            btn3.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[2]]);
            btn4.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[3]]);
            GameObject.Find("sayi1").GetComponent<TextMesh>().text = System.Convert.ToString(sayi1);
            GameObject.Find("sayi2").GetComponent<TextMesh>().text = System.Convert.ToString(sayi2);
            btn1text = btn1.GetComponentInChildren<Text>().text;
            btn2text = btn2.GetComponentInChildren<Text>().text;
            btn3text = btn3.GetComponentInChildren<Text>().text;
            btn4text = btn4.GetComponentInChildren<Text>().text;
        }
        
        if (oyun2)
        {
            do
            {
                sayi1 = Random.Range(0, 100);
                sayi2 = Random.Range(0, 100);

                // The larger operand is shown in sayi1 and sonuc is their difference, so the
                // answer is never negative. For example, 12 and 40 are displayed as 40 and 12,
                // with an answer of 28.
                if (sayi1 > sayi2)
                {
                    GameObject.Find("sayi1").GetComponent<TextMesh>().text = System.Convert.ToString(sayi1);
                    GameObject.Find("sayi2").GetComponent<TextMesh>().text = System.Convert.ToString(sayi2);
                    sonuc = sayi1 - sayi2;
                }
                else
                {
                    GameObject.Find("sayi2").GetComponent<TextMesh>().text = System.Convert.ToString(sayi1);
                    GameObject.Find("sayi1").GetComponent<TextMesh>().text = System.Convert.ToString(sayi2);
                    sonuc = sayi2 - sayi1;
                }

            } while (sonuc == randomsayi[0] || sonuc == randomsayi[1] || sonuc == randomsayi[2]);
            randomsayi[3] = sonuc;
            btn1.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[0]]);
            btn2.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[1]]);
            btn3.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[2]]);
            btn4.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[3]]);
            btn1text = btn1.GetComponentInChildren<Text>().text;
            btn2text = btn2.GetComponentInChildren<Text>().text;
            btn3text = btn3.GetComponentInChildren<Text>().text;
            btn4text = btn4.GetComponentInChildren<Text>().text;
        }

        if (oyun3)
        {
            do
            {
                // Unity's integer Random.Range excludes its max, so the factors are 2-9 and 2-19
                // and the product lies between 4 and 171.
                sayi1 = Random.Range(2, 10);
                sayi2 = Random.Range(2, 20);
                sonuc = sayi1 * sayi2;
            } while (sonuc == randomsayi[0] || sonuc == randomsayi[1] || sonuc == randomsayi[2]);
            randomsayi[3] = sonuc;
            btn1.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[0]]);
            btn2.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[1]]);
            btn3.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[2]]);
            btn4.GetComponentInChildren<Text>().text = System.Convert.ToString(randomsayi[randombutton[3]]);
            GameObject.Find("sayi1").GetComponent<TextMesh>().text = System.Convert.ToString(sayi1);
            GameObject.Find("sayi2").GetComponent<TextMesh>().text = System.Convert.ToString(sayi2);
            btn1text = btn1.GetComponentInChildren<Text>().text;
            btn2text = btn2.GetComponentInChildren<Text>().text;
            btn3text = btn3.GetComponentInChildren<Text>().text;
            btn4text = btn4.GetComponentInChildren<Text>().text;
        }

    }
    public void Button1()
    {
        // The cached label is parsed and compared with sonuc. Either way Oyun replaces the
        // question; a correct answer plays the attacks and raises cg.score by 1, while a wrong one
        // adds to yanlis.
        if (System.Convert.ToInt32(btn1text) == sonuc)
        {
            Oyun();
            playerscriptgirl.kunaiAttack();
            playerscriptmen.kunaiAttack();
            Debug.Log("Dogru Cevap");
            cg.score = cg.score + 1;
            Debug.Log(cg.score.ToString());
        }
        else
        {
            Oyun();
            Debug.Log("Yanlış Cevap");
            yanlis = yanlis + 1;
            Debug.Log(cg.score.ToString());
        }
    }
    public void Button2()
    {
        // Same check as Button1 for the second button, except Oyun runs after the attack calls.
        if (System.Convert.ToInt32(btn2text) == sonuc)
        {
            playerscriptgirl.kunaiAttack();
            playerscriptmen.kunaiAttack();
            Oyun();
            Debug.Log("Dogru Cevap");
            cg.score = cg.score + 1;
        }
        else
        {
            Oyun();
            Debug.Log("Yanlış Cevap");
            yanlis = yanlis + 1;
        }
    }
    public void Button3()
    {
        if (System.Convert.ToInt32(btn3text) == sonuc)
        {
            playerscriptgirl.kunaiAttack();
            playerscriptmen.kunaiAttack();
            Oyun();
            Debug.Log("Dogru Cevap");
            cg.score = cg.score + 1;
        }
        else
        {
            Oyun();
            Debug.Log("Yanlış Cevap");
            yanlis = yanlis + 1;
        }
    }
    public void Button4()
    {
        if (System.Convert.ToInt32(btn4text) == sonuc)
        {
            playerscriptgirl.kunaiAttack();
            playerscriptmen.kunaiAttack();
            Oyun();
            Debug.Log("Dogru Cevap");
            cg.score = cg.score + 1;
        }
        else
        {
            Oyun();
            Debug.Log("Yanlış Cevap");
            yanlis = yanlis + 1;
        }
    }
    /// <summary>
    /// Fills four distinct values in 0-199. A candidate that equals an earlier entry steps i back
    /// so the same slot is drawn again; only a value unlike all earlier ones is kept. Slot 3 is
    /// later overwritten by Oyun.
    /// </summary>
    private void RandomSayi()
    {
        int ran = Random.Range(0, 200);
        int[] ranDiz = new int[4];

        ranDiz[0] = ran;
        for (int i = 1; i < ranDiz.Length; i++)
        {
            ran = Random.Range(0, 200);

            for (int j = 0; j < i; j++)
            {
                if (ranDiz[j] == ran)
                {
                    i--;
                    break;
                }
                else
                {
                    ranDiz[i] = ran;
                }
            }
        }
        for (int a = 0; a < 4; a++)
        {
            randomsayi[a] = ranDiz[a];
        }
    }
    /// <summary>
    /// Uses the same rejection scheme over 0-3, so the result is a permutation of 0, 1, 2 and 3.
    /// The loop keeps drawing until it hits the values not yet used.
    /// </summary>
    private void RandomButton()
    {
        int ran = Random.Range(0, 4);
        int[] ranDiz = new int[4];

        ranDiz[0] = ran;
        for (int i = 1; i < ranDiz.Length; i++)
        {
            ran = Random.Range(0, 4);

            for (int j = 0; j < i; j++)
            {
                if (ranDiz[j] == ran)
                {
                    i--;
                    break;
                }
                else
                {
                    ranDiz[i] = ran;
                }
            }
        }
        for (int a = 0; a < 4; a++)
        {
            randombutton[a] = ranDiz[a];
        }
    }
    public void AnaMenu()
    {
        // Loads the scene named Menu, which Unity only finds if it is in the build settings.
        SceneManager.LoadScene("Menu");
    }
}
