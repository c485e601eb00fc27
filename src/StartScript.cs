/*
 * Switches between the start and credits overlays, keeping exactly one active; the start overlay
 * is shown first.
 */
using UnityEngine;

public class StartScript : MonoBehaviour {
    public GameObject startOverlay;
    public GameObject creditsOverlay;

    void Start() {
        startOverlay.SetActive(true);
        creditsOverlay.SetActive(false);
    }

    public void ShowCredits(bool credits) {
        startOverlay.SetActive(!credits);
        creditsOverlay.SetActive(credits);
    }
}
