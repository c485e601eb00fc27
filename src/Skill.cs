/// <summary>
/// Public fields let XmlSerializer save and load each skill.
/// </summary>
[System.Serializable]
public class Skill {
    public string skillName;
    public string skillDescription;
    public int therapyCost;
    public bool needsTherapy;
    public bool isLocked;
}
