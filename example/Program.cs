// The host's part: starts the game at the welcome scene, runs its frames and takes the player's
// typed input, a line at a time, until Application.Quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Host.Start("Welcome");
Host.Frame(Scenes.FRAME);
string line;
while (!Host.QuitCalled && (line = Console.ReadLine()) != null) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    if (words[0] == "escape")
        Host.Press(KeyCode.Escape, Scenes.FRAME);
    else if (words[0] == "look")
        Look();
    else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        Host.Run(seconds, Scenes.FRAME);
    else if (words.Length == 2 && GameObject.Find(words[0]) is GameObject target) {
        // A button press: its handler is sent to the object, and a frame passes.
        target.SendMessage(words[1]);
        Host.Frame(Scenes.FRAME);
    } else
        Console.WriteLine("? " + line + "  (lines: <object> <handler>, escape, wait <seconds>, look)");
}

static void Look()
{
    Console.WriteLine("scene " + Host.Scene);
    foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy)) {
        string seen = "";
        if (o.GetComponent<Text>() is Text text)
            seen += " \"" + text.text.Replace("\n", " | ") + "\"";
        if (o.GetComponent<Image>() is Image image) {
            seen += image.sprite != null ? " sprite " + image.sprite.name : "";
            seen += image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "";
            seen += image.color.Equals(Color.white) ? "" : " colour " + image.color;
        }
        if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            seen += " sprite " + sprite.sprite?.name;
        else if (o.GetComponent<Renderer>() is Renderer renderer)
            seen += " material " + renderer.material?.name;
        if (o.name.EndsWith("Hand"))
            seen += " angle " + o.transform.eulerAngles.z;
        if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying)
            seen += " playing";
        Console.WriteLine(o.name + seen);
    }
}
