/*
 * Runs a timed sweep minigame in which one side is active for timeSweep seconds before the side
 * flips. The player gets one click per interval: the matching half of the world scores a correct
 * sweep, the other shows a wrong sweep and costs a try. When tries have run out at an interval's
 * end, correctSweeps is added to playerMoney in PlayerPrefs.
 */
using UnityEngine;

public class SweepController : MonoBehaviour {
    public GameObject leftSweep;
    public GameObject rightSweep;
    public GameObject leftWrongSweep;
    public GameObject rightWrongSweep;
    public GameObject GameOverOverlay;
    public TextMesh paycheckText;
    public TextMesh triesText;

    public float timeSweepConstant;
    float timeSweep;
    public int level;
    public bool isLeft;
    /// <summary>
    /// Not reset in Start, so the starting count comes from the Inspector.
    /// </summary>
    public int tries;
    public bool gameOver;
    float currentTimeSweep;
    Vector3 target;
    bool hasClicked;
    int correctSweeps;

    void Start() {
        gameOver = false;

        leftSweep.SetActive(isLeft);
        rightSweep.SetActive(!isLeft);
        leftWrongSweep.SetActive(false);
        rightWrongSweep.SetActive(false);
        GameOverOverlay.SetActive(gameOver);
        hasClicked = false;

        correctSweeps = 0;
        level = PlayerPrefs.GetInt("playerLevel");

        timeSweep = calculateSweepTimeByLevel();
        currentTimeSweep = timeSweep;

        triesText.text = "Tries left: " + tries;
    }

    void Update() {
        // hasClicked limits scoring to one click per interval; it is cleared only when the side
        // flips.
        if (!gameOver && !hasClicked && Input.GetMouseButtonDown(0)) {
            hasClicked = true;
            target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (isLeft) {
                // A click exactly at x = 0 counts as wrong on either side.
                if (target.x < 0) {
                    correctSweeps++;
                }
                else {
                    rightWrongSweep.SetActive(true);
                    tries--;
                    triesText.text = "Tries left: " + tries;
                }
            }
            else {
                if (target.x > 0) {
                    correctSweeps++;
                }
                else {
                    leftWrongSweep.SetActive(true);
                    tries--;
                    triesText.text = "Tries left: " + tries;
                }
            }
        }

        if (currentTimeSweep > 0) {
            currentTimeSweep -= Time.deltaTime;
        }
        else {
            isLeft = !isLeft;
            leftSweep.SetActive(isLeft);
            rightSweep.SetActive(!isLeft);
            leftWrongSweep.SetActive(false);
            rightWrongSweep.SetActive(false);
            currentTimeSweep = timeSweep;
            hasClicked = false;
            // Checked only at an interval's end, so the losing interval plays out before the
            // game-over overlay appears.
            if (tries <= 0 && !gameOver) {
                // Acaba el nivel
                gameOver = true;
                paycheckText.text = "Paycheck: $" + correctSweeps;
                int playerMoney = PlayerPrefs.GetInt("playerMoney") + correctSweeps;
                PlayerPrefs.SetInt("playerMoney", playerMoney);
                GameOverOverlay.SetActive(gameOver);
            }
        }
    }

    /// <summary>
    /// Below level 90 this is timeSweepConstant; from there each level removes 0.2 s, so a constant
    /// of 3 gives 2 at level 95 and 0 at level 105, where the side flips on every frame.
    /// </summary>
    float calculateSweepTimeByLevel() {
        if (level < 90) {
            return timeSweepConstant;
        }
        else {
            return timeSweepConstant - (0.2f * (level - 90));
        }
    }
}
