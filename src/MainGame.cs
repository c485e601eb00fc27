/*
 * Keeps the skill list and checks and spends the player's money in PlayerPrefs, saving skills as
 * XML under the persistent data path. Start either loads the saved list or, when no file exists,
 * writes the current one. Start also sets savePath, which DeactivateSkill needs before it saves.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class MainGame : MonoBehaviour {
    public List<Skill> skills;
    /// <summary>
    /// -1 means no skill has been chosen yet.
    /// </summary>
    public int chosenSkill = -1;
    string savePath;

    // Use this for initialization
    void Start() {
        savePath = Application.persistentDataPath + "/savedSkills.gd";
        if (File.Exists(savePath)) {
            using (var file = File.OpenRead(savePath)) {
                // The loaded list replaces the scene's default, so saved needsTherapy values win.
                skills = (List<Skill>)new XmlSerializer(typeof(List<Skill>)).Deserialize(file);
            }
        }
        else {
            SaveSkills();
        }
    }

    public void SetChosenSkill(int position) {
        chosenSkill = position;
    }

    public Skill GetSkill(int position) {
        return skills[position];
    }

    public bool CheckIfEnoughMoney(int cost) {
        // A key that was never set reads as 0, so with no money only a cost of 0 or less passes.
        return PlayerPrefs.GetInt("playerMoney") >= cost;
    }

    public void TakeMoney(int cost) {
        PlayerPrefs.SetInt("playerMoney", PlayerPrefs.GetInt("playerMoney") - cost);
    }

    public void DeactivateSkill(int position) {
        skills[position].needsTherapy = false;
        SaveSkills();
    }

    void SaveSkills() {
        using (var file = File.Create(savePath)) {
            new XmlSerializer(typeof(List<Skill>)).Serialize(file, skills);
        }
    }
}
