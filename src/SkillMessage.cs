/*
 * Shows the name, wrapped description and therapy cost of the skill currently chosen in the shared
 * MainGame controller, polling chosenSkill every frame. Start finds the controller by tag and sets
 * placeholder texts. Update refreshes the texts and picks which overlays to show, with -1 meaning
 * no skill is chosen.
 */
using UnityEngine;

public class SkillMessage : MonoBehaviour {
    public TextMesh skillNameText;
    public TextMesh skillDescriptionText;
    public TextMesh skillTherapyCostText;
    public GameObject therapyOverlay;
    public GameObject approvedOverlay;
    int skillPosition;

    MainGame mainGame;
    /// <summary>
    /// Maximum characters per description line; a single word longer than this still gets a line of
    /// its own.
    /// </summary>
    public int lineLength;

    // Use this for initialization
    void Start() {
        var gameControllerObject = GameObject.FindWithTag("GameController");

        if (gameControllerObject != null) {
            mainGame = gameControllerObject.GetComponent<MainGame>();

            skillNameText.text = "Choose a Skill";
            skillDescriptionText.text = "Pick a square";
            skillPosition = -1;
            approvedOverlay.SetActive(false);
        }
        else {
            Debug.Log("Didn't find the main game controller");
        }
    }

    // Update is called once per frame
    void Update() {
        skillPosition = mainGame.chosenSkill;
        if (skillPosition != -1) {
            SetTexts();
            // The therapy overlay shows only for a skill that still needs therapy and is unlocked;
            // the approved overlay below depends on needsTherapy alone.
            if (mainGame.GetSkill(skillPosition).needsTherapy && !mainGame.GetSkill(skillPosition).isLocked) {
                // Activar overlay de necesita terapia
                therapyOverlay.SetActive(true);
            }
            else {
                therapyOverlay.SetActive(false);
            }

            if (!mainGame.GetSkill(skillPosition).needsTherapy) {
                // Activar overlay de approved
                approvedOverlay.SetActive(true);
            }
            else {
                approvedOverlay.SetActive(false);
            }
        }
        else {
            therapyOverlay.SetActive(false);
        }
    }

    void SetTexts() {
        skillPosition = mainGame.chosenSkill;
        Skill skill = mainGame.GetSkill(skillPosition);
        skillNameText.text = skill.skillName;
        skillDescriptionText.text = CleanDescription(skill.skillDescription);
        skillTherapyCostText.text = "-" + mainGame.GetSkill(mainGame.chosenSkill).therapyCost;
    }

    /// <summary>
    /// Greedy word wrap. Each word is appended with a leading space, so the first word brings a
    /// leading space, or a leading newline if it alone exceeds lineLength, which Substring(1) then
    /// drops. With lineLength 10, "hello big world" builds " hello big\nworld" and returns "hello
    /// big\nworld".
    /// </summary>
    string CleanDescription(string skillDescription) {
        string[] words = skillDescription.Split(' ');
        string lines = string.Empty;
        string line = string.Empty;
        foreach (string word in words) {
            if ((line + " " + word).Length > lineLength) {
                lines += line + "\n";
                line = word;
            }
            else {
                line = line + " " + word;
            }
        }
        lines += line;
        return lines.Substring(1, lines.Length - 1);
    }
}
