/*
 * Moves a bar back and forth along its local x axis. ValidarGato judges whether the bar sits near
 * the centre, counting saved and lost cats. A second loss disables this component and its Canvas.
 */
using UnityEngine;

public class Veterinaria : MonoBehaviour {
    public int Nivel;
    public int controlNivel;
    public float posicionX;
    public float controlbarra;
    public GameObject gato;
    public int gatosvivos;
    public int gatosmuertos;
    public int coins; // el juego esta hecho en castellano
    private bool direccionX = true;
    public int valorCoins;

    // Use this for initialization
    void Start() {
        coins = PlayerPrefs.GetInt("playerMoney");
        Nivel = PlayerPrefs.GetInt("playerLevel");
        gato = GameObject.FindGameObjectWithTag("Gato");
    }

    // Update is called once per frame
    void Update() {
        posicionX = gameObject.transform.localPosition.x;

        if (posicionX > 234)
        {
            direccionX = false;
        }

        if (posicionX < -234)
        {
            direccionX = true;
        }

        if (direccionX)
        {
            controlbarra = controlbarra + Time.deltaTime;
        }
        else
        {
            controlbarra = controlbarra - Time.deltaTime;
        }

        // The position is controlbarra times controlNivel times 100. Below level 90 the bar moves
        // 300 units per second, taking about 0.78 s from 0 to 235; from level 90 it moves 10000
        // units per second.
        if (Nivel >= 90)
        {
            controlNivel = 100;
        }
        else
        {
            controlNivel = 3;
        }

        this.gameObject.transform.localPosition = new Vector2(Mathf.Clamp(controlbarra * controlNivel * 100, -235, 235), this.transform.localPosition.y);

    }

    public void ValidarGato()
    {
        // Uses posicionX read at the start of the last Update, before that frame's move; the
        // window is strictly between -12 and 12.
        if (posicionX > -12 && posicionX < 12)
        {
            gatosvivos = gatosvivos + 1;
        }
        else
        {
            gatosmuertos = gatosmuertos + 1;
            if (gatosmuertos == 2)
            {
                this.gameObject.GetComponent<Veterinaria>().enabled = false;
                this.gameObject.GetComponentInParent<Canvas>().enabled = false;
            }
        }

    }

}
