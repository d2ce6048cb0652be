/*
 * Runs a single level. Each frame it adds to a timer, spawns a wind wave when that timer passes
 * the interval, and watches the worm's life flag and the goal's arrival flag. Once estadoDoJogo
 * becomes true, wave spawning and death checks stop. The level index is kept across scene loads
 * through PlayerPrefs and chooses which obstacle prefab Start places. ProximoLevel either reloads
 * the Level scene with the next index, or, after the last prefab, resets the index to 0 and spawns
 * the game-over prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gerenciador : MonoBehaviour
{
    public float tempo;
    public float tempoInstanciaVentoOnda;
    public GameObject minhoca;
    public Transform ondaVentoPrefab;
    public Transform passaroPrefab;
    public List<Transform> listObstaculosPrefab;
    public GameObject spawnOndas;
    public GameObject spawnPassaroInicio;
    public GameObject spawnPassaroFim;
    public GameObject objChegada;
    public bool estadoDoJogo;
    public int levelAtual;
    public GameObject textoLevel;
    public GameObject painelGameOver;
    public bool pausado;
    public bool gameOver;
    public float timeGameOver;
    public Transform prefabGameOver;

    // Start is called before the first frame update
    void Start()
    {
        tempo = 0.0f;
        timeGameOver = 0.0f;
        // GetInt returns 0 when the key was never saved, so a first run starts at level 0; the
        // value indexes listObstaculosPrefab.
        levelAtual = PlayerPrefs.GetInt("levelAtual");
        ExibirLevel();
        InstanciarObstaculos();
    }

    // Update is called once per frame
    void Update()
    {
        // tempo counts seconds since the last wave and is reset to 0 after each spawn; with
        // tempoInstanciaVentoOnda set to 3, a wave appears about every 3 seconds.
        tempo += Time.deltaTime;
        VerificarTempoDeOnda();
        verificarVidaMinhoca();
        VerificacaoDeJogo();
        VerificarChegada();

        
    }

    void VerificarChegada()
    {
        if (objChegada.GetComponent<ChegadaBehavior>().chegou == true)
        {
            // Nothing in this class sets estadoDoJogo back to false, so spawning and death checks
            // stay off for the rest of the scene.
            estadoDoJogo = true;
        }
    }

    void VerificacaoDeJogo()
    {
        if(estadoDoJogo == false){
            VerificarTempoDeOnda();
            verificarVidaMinhoca();
        }
    }

    void VerificarTempoDeOnda()
    {
        if(estadoDoJogo == false){
            if(tempo >= tempoInstanciaVentoOnda){
            InstanciarOnda();
            tempo = 0.0f;
            }
        }
        
    }

    void InstanciarOnda()
    {
        Instantiate(ondaVentoPrefab, spawnOndas.transform.position, Quaternion.identity);
    }

    void verificarVidaMinhoca()
    {
        if(estadoDoJogo == false)
        {
            if (minhoca.GetComponent<Minhoca>().estadoVida == false) // caso o player esteja morta
            {
                Instantiate(passaroPrefab, spawnPassaroInicio.transform.position, Quaternion.identity);
                // Ending the round here means the bird is spawned once, even though this check
                // runs every frame.
                estadoDoJogo = true;
                Debug.Log("Alvo capturada");

            }
        }
        
    }

    void InstanciarObstaculos()
    {
        // levelAtual must be below listObstaculosPrefab.Count or the index throws; ProximoLevel
        // keeps it in range by going back to 0 after the last entry.
        Instantiate(listObstaculosPrefab[levelAtual], new Vector3(1.63f, 0, -3.35f), Quaternion.identity);
    }

    public void FinalizarJogo()
    {
        PlayerPrefs.SetInt("levelAtual", 0);
        SceneManager.LoadScene("Main");
    }

    public void ProximoLevel()
    {
        // With three obstacle prefabs, levels 0 and 1 load the next level, while level 2 is the
        // last one and ends the game.
        if(levelAtual >= listObstaculosPrefab.Count -1){
            // final

            PlayerPrefs.SetInt("levelAtual", 0);
            Instantiate(prefabGameOver, Vector3.zero, Quaternion.identity);
            
        }else{

            PlayerPrefs.SetInt("levelAtual", levelAtual + 1);
            SceneManager.LoadScene("Level");
        }
    }

    private void ExibirLevel()
    {
        textoLevel.GetComponent<UILevelInfo>().SetTexto("Level " + levelAtual.ToString());
    }
}
