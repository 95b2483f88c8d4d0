/*
 * Builds the duel from the port arguments, then reads console commands: 1-4 press the answer
 * buttons and m opens the main menu. After each command it advances the engine fifty frames and
 * prints the equation, answer labels, scores, fighter health and any open panel. Everything it
 * shows is read from the PlayerYarat instance or from scene objects found by name or tag. The loop
 * ends at end of input, on q, or once the scene is no longer Duel.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the duel scene in the terminal: a line of input, then one second of frames.
if (args.Length < 2)
{
    // Both ports are required, and a missing one exits with code 2; int.Parse throws if a port is
    // not a number.
    Console.WriteLine("usage: Duel OWN_PORT OPPONENT_PORT [OPPONENT_ADDRESS]");
    return 2;
}
// The opponent address falls back to localhost when no third argument is given.
PlayerYarat yarat = DuelScene.Build(int.Parse(args[0]), int.Parse(args[1]), args.Length > 2 ? args[2] : "localhost");
Console.WriteLine("Type 1-4 to answer, m for the main menu, an empty line to let time pass, q to quit.");
// The first pass runs with the empty starting line, so one second of frames is played and printed
// before any input is read.
for (string line = ""; line != null && line != "q"; line = Console.ReadLine())
{
    switch (line.Trim())
    {
        case "1": yarat.Button1(); break;
        case "2": yarat.Button2(); break;
        case "3": yarat.Button3(); break;
        case "4": yarat.Button4(); break;
        case "m": yarat.AnaMenu(); break;
    }
    // This check comes before stepping, so after m the loop stops at once instead of stepping the
    // scene that replaced the duel.
    if (Host.scene != "Duel")
    {
        Console.WriteLine("Scene loaded: " + Host.scene);
        break;
    }
    for (int frame = 0; frame < 50; frame++) Host.Step();
    Show(yarat);
}
return 0;

static void Show(PlayerYarat yarat)
{
    Console.WriteLine();
    Console.WriteLine($"{Mesh(GameObject.Find("sayi1"))} {Mesh(GameObject.FindGameObjectWithTag("islem"))} {Mesh(GameObject.Find("sayi2"))} = ?");
    Console.WriteLine($"1) {Answer(yarat.btn1)}   2) {Answer(yarat.btn2)}   3) {Answer(yarat.btn3)}   4) {Answer(yarat.btn4)}");
    Console.WriteLine($"score: you {Mesh(GameObject.FindGameObjectWithTag("score1"))}, opponent {Mesh(GameObject.FindGameObjectWithTag("score2"))}");
    // The suffix after oyuncu2 is the first of 1 to 6 whose object exists, so it shows which of
    // the six places player 2 stands on.
    Console.WriteLine($"girl: health {yarat.playerscriptgirl.can}, dead {yarat.playerscriptgirl.myAnimator.GetBool("dead")}; "
        + $"player 2: health {yarat.player2Script.can}, dead {yarat.player2Script.myAnimator.GetBool("dead")}, "
        + $"shown at oyuncu2{Enumerable.Range(1, 6).FirstOrDefault(n => GameObject.Find("oyuncu2" + n) != null)}");
    string markers = $"player 1 {Mark(yarat.Player1win1)}{Mark(yarat.Player1win2)}{Mark(yarat.Player1win3)}, "
        + $"player 2 {Mark(yarat.Player2win1)}{Mark(yarat.Player2win2)}{Mark(yarat.Player2win3)}";
    if (yarat.panel.activeSelf) Console.WriteLine($"[panel] {yarat.textRound.text}: {yarat.textWhoWin.text}, {yarat.textSaniye.text} s; {markers}");
    if (yarat.panel2.activeSelf) Console.WriteLine($"[panel2] {yarat.textRound.text}: {yarat.sonkazanma.text}, money {yarat.playermoney.text}; {markers}");
    if (yarat.panelYanlis.activeSelf) Console.WriteLine("[panelYanlis] five wrong answers");
}

static string Mesh(GameObject o) => o.GetComponent<TextMesh>().text;
static string Answer(Button button) => button.GetComponentInChildren<Text>().text;
// A marker becomes interactable when its round goes to that side, so [x] means a round won.
static string Mark(Button button) => button.interactable ? "[x]" : "[ ]";
