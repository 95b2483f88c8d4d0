using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The duel scene, built in code as the engine would load it from the scene file that this project
/// does not hold: the objects, names, tags and Inspector values that the scripts use. Art is left
/// out: the places, panels and the Triangle are blank objects.
/// </summary>
public static class DuelScene
{
    public static PlayerYarat Build(int port, int rakipPort, string rakipAdres)
    {
        SceneManager.LoadScene("Duel");
        Label("score1", "score1", "0");
        Label("score2", "score2", "0");
        Label("islem", "islem", "+");
        Label("sayi1", null, "");
        Label("sayi2", null, "");
        GameObject kunai = Prefab("Kunai", -10f), kunai2 = Prefab("Kunai2", 10f);

        PlayerYarat yarat = new GameObject("PlayerYarat").AddComponent<PlayerYarat>();
        Fill(yarat);
        yarat.panel.SetActive(false);
        yarat.panel2.SetActive(false);
        yarat.panelYanlis.SetActive(false);
        yarat.cg = yarat.gameObject.AddComponent<CokOyuncuHareket>();
        yarat.cgb = yarat.gameObject.AddComponent<CokOyuncuBaglanti>();
        yarat.cgb.port = port;
        yarat.cgb.rakipPort = rakipPort;
        yarat.cgb.rakipAdres = rakipAdres;
        yarat.playerscriptgirl = Fighter<PlayerAnimation>("girl", -6f, kunai);
        yarat.playerscriptmen = Fighter<PlayerAnimation>("men", -6f, kunai);
        yarat.playerscriptmen.gameObject.SetActive(false);
        yarat.player2Script = Fighter<Player2Animation>("player2", 6f, kunai2);

        Playeryerleri yerler = new GameObject("Playeryerleri").AddComponent<Playeryerleri>();
        Fill(yerler);
        yerler.playerscript = yarat.playerscriptgirl;
        new GameObject("CreateEnemy").AddComponent<CreateEnemy>().Triangle = Prefab("Triangle", 0f).transform;
        return yarat;
    }

    private static void Label(string name, string tag, string text)
    {
        new GameObject(name) { tag = tag }.AddComponent<TextMesh>().text = text;
    }

    /// <summary>Sets each public GameObject, Text and Button field to a new object of the field's name.</summary>
    private static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name));
            if (field.FieldType == typeof(Text)) field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
            if (field.FieldType != typeof(Button)) continue;
            Button button = new GameObject(field.Name).AddComponent<Button>();
            // Answer buttons show their label in a child Text; round markers start not interactable.
            if (field.Name.StartsWith("btn")) new GameObject(field.Name + " label").AddComponent<Text>().transform.parent = button.transform;
            else button.interactable = false;
            field.SetValue(script, button);
        }
    }

    private static T Fighter<T>(string name, float x, GameObject kunaiPrefab) where T : MonoBehaviour
    {
        GameObject fighter = new GameObject(name);
        fighter.transform.position = new Vector3(x, -2f, 0f);
        fighter.AddComponent<Collider2D>();
        Animator animator = fighter.AddComponent<Animator>();
        animator.events["attack1"] = "throwKunai";
        T script = fighter.AddComponent<T>();
        Set(script, "myAnimator", animator);
        Set(script, "canbaric", new GameObject(name + " health").AddComponent<Image>());
        Set(script, "kunaiPrefab", kunaiPrefab);
        return script;
    }

    /// <summary>A prefab stays out of the scene; a blade flies left at a positive speed.</summary>
    private static GameObject Prefab(string name, float speed)
    {
        GameObject prefab = new GameObject(name);
        Host.objects.Remove(prefab);
        if (speed == 0f) return prefab;
        Set(prefab.AddComponent<Kunai2>(), "speed", speed);
        prefab.AddComponent<Collider2D>();
        return prefab;
    }

    private static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }
}
