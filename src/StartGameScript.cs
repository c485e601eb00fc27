/*
 * On click, loads MainScene at once when savedSkills.gd exists in the persistent data folder;
 * otherwise it shows the intro sprite and loads MainScene after waitSeconds through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class StartGameScript : MonoBehaviour {
    public GameObject spriteIntro;
    public int waitSeconds;

    void OnMouseDown() {
        if (File.Exists(Application.persistentDataPath + "/savedSkills.gd")) {
            SceneManager.LoadScene("MainScene");
        }
        else {
            spriteIntro.SetActive(true);
            StartCoroutine(WaitForAnimation());
        }
    }

    IEnumerator WaitForAnimation() {
        yield return new WaitForSeconds(waitSeconds);
        SceneManager.LoadScene("MainScene");
    }
}
