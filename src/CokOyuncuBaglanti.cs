using UnityEngine;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The connection to the other player's game, over UDP: each frame sends the "score1" text to the
/// opponent and writes what arrives from there to the "score2" TextMesh.
/// </summary>
public class CokOyuncuBaglanti : MonoBehaviour
{
    public int port;
    public int rakipPort;
    public string rakipAdres = "localhost";
    private UdpClient baglanti;

    void Start()
    {
        baglanti = new UdpClient(port);
    }

    void Update()
    {
        byte[] veri = Encoding.UTF8.GetBytes(GameObject.FindGameObjectWithTag("score1").GetComponent<TextMesh>().text);
        baglanti.Send(veri, veri.Length, rakipAdres, rakipPort);
        IPEndPoint gonderen = null;
        while (baglanti.Available > 0)
        {
            GameObject.FindGameObjectWithTag("score2").GetComponent<TextMesh>().text = Encoding.UTF8.GetString(baglanti.Receive(ref gonderen));
        }
    }
}
