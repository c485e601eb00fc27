using UnityEngine;

/// <summary>
/// Shows the selected, gray and locked state of the skill at index position, read from MainGame
/// every frame.
/// </summary>
public class SkillButton : MonoBehaviour {
    MainGame mainGame;
    public int position;    //En qué réferencia de skill corresponde este botón en MainGame list
    public GameObject skillSelected;
    public GameObject skillGray;
    public GameObject skillLocked;

    // Use this for initialization
    void Start() {
        var gameControllerObject = GameObject.FindWithTag("GameController");

        if (gameControllerObject != null) {
            mainGame = gameControllerObject.GetComponent<MainGame>();
            skillSelected.SetActive(false);

            skillGray.SetActive(false);
        }
        else {
            Debug.Log("Didn't find the main game controller");
        }
    }

    /// <summary>
    /// Needs a collider on this object for Unity to send mouse clicks.
    /// </summary>
    void OnMouseDown() {
        mainGame.SetChosenSkill(position);
    }

    // Update is called once per frame
    void Update() {
        skillSelected.SetActive(mainGame.chosenSkill == position);
        // With no skill chosen (-1) the gray overlay keeps its last state.
        if (mainGame.chosenSkill != -1) {
            skillGray.SetActive(!mainGame.GetSkill(position).needsTherapy);
        }
        skillLocked.SetActive(mainGame.GetSkill(position).isLocked);
    }
}
