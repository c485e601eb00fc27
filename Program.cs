// The start: the Unity player's part. It builds each scene as its scene file would, runs frames and reads typed input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// A UI button: a click calls what its scene set.
public class Button : MonoBehaviour {
    /// <summary>
    /// Assigned by Build for each button; OnMouseDown calls it with no arguments.
    /// </summary>
    public Action onClick;

    /// <summary>
    /// Reached only through Engine.Send from a "click" line. Send calls it only on enabled scripts
    /// of objects active in the hierarchy, so a hidden button does nothing.
    /// </summary>
    void OnMouseDown() {
        onClick();
    }
}

public static class Program {
    /// <summary>
    /// Prints the title scene first, then answers each input line until the input ends.
    /// </summary>
    public static void Main() {
        Console.Write(Do("load StartScene"));
        for (string line; (line = Console.ReadLine()) != null;) {
            Console.Write(Do(line));
        }
    }

    // Takes one typed line, runs a frame and returns a line per object shown.
    public static string Do(string line) {
        // Words are split on single spaces, so words[0] is the command. A command that matches no
        // case just runs the one frame below.
        var words = line.Split(' ');
        switch (words[0]) {
            case "click":
                // Every shown object with that name gets the click. Objects that are inactive, or
                // that sit under a disabled Canvas, are skipped.
                foreach (var o in Shown().Where(o => o.name == words[1])) {
                    Engine.Send(o, "OnMouseDown");
                }
                break;
            case "press":
                // The position is in screen pixels; for example, "press 200 300" gives world point
                // (-200, 0) through Camera.main. The pressed flag lasts only for the frame run
                // below, because Engine.Frame clears it at its end.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Input.pressed = true;
                break;
            case "wait":
                // Runs the given seconds times 60 frames at a deltaTime of 1/60. For example,
                // "wait 2" runs 120 frames here, and the frame below makes 121.
                for (var i = 0; i < float.Parse(words[1]) * 60; i++) {
                    Engine.Frame(Build);
                }
                break;
            case "load":
                // Only records the name. The next frame clears the old objects and calls Build.
                SceneManager.LoadScene(words[1]);
                break;
        }
        Engine.Frame(Build);
        // Each line reads as the name, then the world position (x, y), then the text, e.g. "Skill0
        // (-3, 2)". TrimEnd drops the trailing space when there is no text, and newlines are
        // escaped so each object stays on one line.
        return string.Concat(Shown().Select(o => $"{o.name} ({o.transform.position.x}, {o.transform.position.y}) {o.GetComponent<TextMesh>()?.text}".TrimEnd().Replace("\n", "\\n") + "\n"));
    }

    /// <summary>
    /// An object shows when it and all its ancestors are active and its nearest Canvas, on itself
    /// or above, is not disabled. Objects with no Canvas count as shown, and the order follows
    /// creation.
    /// </summary>
    static List<GameObject> Shown() {
        return GameObject.scene.Where(o => o.activeInHierarchy && o.GetComponentInParent<Canvas>()?.enabled != false).ToList();
    }

    /// <summary>
    /// The GameObject constructor adds the object to GameObject.scene. x and y are local to the
    /// parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0) {
        var o = new GameObject(name, parent);
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static TextMesh Text(string name, GameObject parent = null) {
        return Make(name, parent).AddComponent<TextMesh>();
    }

    /// <summary>
    /// Engine.Frame calls this after clearing the scene list, so an unknown name leaves the scene
    /// empty.
    /// </summary>
    static void Build(string scene) {
        switch (scene) {
            case "StartScene":
                var start = Make("StartScript").AddComponent<StartScript>();
                start.startOverlay = Make("StartOverlay");
                start.creditsOverlay = Make("CreditsOverlay");
                // Each button sits under its own overlay, so it shows and takes clicks only while
                // that overlay is active.
                Make("Credits", start.startOverlay).AddComponent<Button>().onClick = () => start.ShowCredits(true);
                Make("Back", start.creditsOverlay).AddComponent<Button>().onClick = () => start.ShowCredits(false);
                var play = Make("Play", start.startOverlay).AddComponent<StartGameScript>();
                play.spriteIntro = Make("Intro");
                // Intro starts hidden; the tests expect a Play click to show it, with MainScene
                // following after waitSeconds.
                play.spriteIntro.SetActive(false);
                play.waitSeconds = 3;
                break;
            case "MainScene":
                var controller = Make("GameController");
                // Tagged so that FindWithTag("GameController") can find it.
                controller.tag = "GameController";
                // This list is only the default: MainGame.Start replaces it with the saved list
                // when a save file exists.
                controller.AddComponent<MainGame>().skills = new List<Skill> {
                    new Skill { skillName = "Cooking", skillDescription = "Cook a meal without burning the kitchen", therapyCost = 5, needsTherapy = true },
                    new Skill { skillName = "Talking", skillDescription = "Say hello to a stranger in the street", therapyCost = 20, needsTherapy = true },
                    new Skill { skillName = "Driving", skillDescription = "Take the car to town", therapyCost = 50, needsTherapy = true, isLocked = true }
                };
                for (var i = 0; i < 3; i++) {
                    // i * 3 - 3 places the squares at x = -3, 0 and 3, all at y = 2.
                    var square = Make("Skill" + i, null, i * 3 - 3, 2);
                    var renderer = square.AddComponent<Renderer>();
                    renderer.sortingLayerID = 1;
                    renderer.sortingOrder = i;
                    var skillButton = square.AddComponent<SkillButton>();
                    skillButton.position = i;
                    skillButton.skillSelected = Make("Selected" + i, square);
                    skillButton.skillGray = Make("Gray" + i, square);
                    skillButton.skillLocked = Make("Locked" + i, square);
                    // The label gets its own Renderer; the tests expect it to end with its
                    // square's layer and order.
                    var label = Text("Label" + i, square).gameObject;
                    label.AddComponent<Renderer>();
                    label.AddComponent<SpriteText>();
                }
                var message = Make("SkillMessage", null, 0, -2).AddComponent<SkillMessage>();
                message.lineLength = 20;
                message.skillNameText = Text("SkillName", message.gameObject);
                message.skillDescriptionText = Text("SkillDescription", message.gameObject);
                message.therapyOverlay = Make("TherapyOverlay", message.gameObject);
                message.skillTherapyCostText = Text("TherapyCost", message.therapyOverlay);
                Make("Therapy", message.therapyOverlay).AddComponent<TherapyScript>();
                message.approvedOverlay = Make("Approved", message.gameObject);
                break;
            case "SweepScene":
                var sweep = Make("SweepController").AddComponent<SweepController>();
                sweep.leftSweep = Make("LeftSweep", null, -200);
                sweep.rightSweep = Make("RightSweep", null, 200);
                sweep.leftWrongSweep = Make("LeftWrongSweep", null, -200);
                sweep.rightWrongSweep = Make("RightWrongSweep", null, 200);
                sweep.GameOverOverlay = Make("GameOverOverlay");
                sweep.paycheckText = Text("Paycheck", sweep.GameOverOverlay);
                sweep.triesText = Text("Tries");
                sweep.timeSweepConstant = 2;
                sweep.tries = 3;
                sweep.isLeft = true;
                break;
            case "VetScene":
                // Bar and Validar sit under the Canvas, so disabling the Canvas hides both. Gato
                // stays outside it and is found by its tag.
                var canvas = Make("Canvas");
                canvas.AddComponent<Canvas>();
                var bar = Make("Bar", canvas).AddComponent<Veterinaria>();
                Make("Gato").tag = "Gato";
                Make("Validar", canvas).AddComponent<Button>().onClick = bar.ValidarGato;
                break;
        }
    }
}
