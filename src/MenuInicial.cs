/*
 * Button handlers that load the Main, Level, Tutorial or creditos scene by name, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{
    public void IniciarMenuInicial()
    {
        SceneManager.LoadScene("Main");
    }
    public void IniciarJogo()
    {
        SceneManager.LoadScene("Level");
    }
    public void IniciarTutorial()
    {
        SceneManager.LoadScene("Tutorial");
    }
    public void IniciarCreditos()
    {
        SceneManager.LoadScene("creditos");
    }
    public void Sair()
    {
        Application.Quit();
    }
}
