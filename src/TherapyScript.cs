/*
 * On click, charges the therapy cost of the skill chosen in MainGame and deactivates that skill,
 * but only when CheckIfEnoughMoney allows it; otherwise nothing happens.
 */
using UnityEngine;

public class TherapyScript : MonoBehaviour {
    MainGame mainGame;
    // Use this for initialization
    void Start() {
        var gameControllerObject = GameObject.FindWithTag("GameController");

        if (gameControllerObject != null) {
            mainGame = gameControllerObject.GetComponent<MainGame>();
        }
        else {
            Debug.Log("Didn't find the main game controller");
        }
    }

    void OnMouseDown() {
        int cost = mainGame.GetSkill(mainGame.chosenSkill).therapyCost;
        if (mainGame.CheckIfEnoughMoney(cost)) {
            mainGame.TakeMoney(cost);
            mainGame.DeactivateSkill(mainGame.chosenSkill);
        }
    }

}
