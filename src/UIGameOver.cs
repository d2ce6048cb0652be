/*
 * After about 6 seconds of scaled time, calls the manager's FinalizarJogo each frame, which resets
 * the level to 0 and loads Main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIGameOver : MonoBehaviour
{

    public GameObject gerenciador;
    public float timeGameOver;

    void Start()
    {
        timeGameOver = 0.0f;
        gerenciador = GameObject.Find("Gerenciador");
    }
    void Update()
    {
        if (timeGameOver >= 6.0f)
        {
            gerenciador.GetComponent<Gerenciador>().FinalizarJogo();
        }
        else
        {
            timeGameOver += Time.deltaTime;
        }
    }
}
