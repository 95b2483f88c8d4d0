using UnityEngine;

/// <summary>
/// Holds this player's score and shows it in the "score1" TextMesh, where PlayerYarat and the
/// connection read it.
/// </summary>
public class CokOyuncuHareket : MonoBehaviour
{
    public float score;

    void Update()
    {
        GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text = score.ToString();
    }
}
