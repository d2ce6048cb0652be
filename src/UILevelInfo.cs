/*
 * Level HUD that hides its level text after tempoFinal seconds and handles pausing. AtivarPause
 * and DesativarPause toggle the pause panel and the manager's pausado flag, while Update applies
 * the pause to Time.timeScale every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UILevelInfo : MonoBehaviour
{
    public bool pause;
    public float tempo;
    public float tempoFinal;
    public Text texto;
    public GameObject painelPause;
    public GameObject gerenciador;

    void Start()
    {
        tempo = 0;
        
    }
    void Update()
    {
        // While paused, timeScale is 0, so deltaTime is 0 and this timer stops advancing.
        tempo += Time.deltaTime;
        if(tempo >= tempoFinal){
            texto.enabled = false;
        }
        if (pause == true)
        {
            Time.timeScale = 0.0f;
        }
        else if (pause == false)
        {
            Time.timeScale = 1.0f;
            
        }

        
    }

    public void SetTexto(string txt)
    {
        texto.text = txt;
    }

    public void AtivarPause()
    {
        pause = true;
        painelPause.SetActive(true);
        gerenciador.GetComponent<Gerenciador>().pausado = true;
    }

    public void DesativarPause()
    {
        pause = false;
        painelPause.SetActive(false);
        gerenciador.GetComponent<Gerenciador>().pausado = false;
    }

    public void SairMenuInicial()
    {
        pause = false;
        // timeScale is restored before loading, so the Main scene does not start frozen.
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Main");
    }
}
