/*
 * Bird that flies toward the player's position as recorded at spawn and hides the player when it
 * touches it. It then flies to the spawnPassaroFim object, and once it is within 3 units, it
 * spawns the game-over prefab and destroys itself. Objects are found by name in Start, so player,
 * spawnPassaroFim and Gerenciador must exist at that moment.
 */
using UnityEngine;

public class PassaroBehavior : MonoBehaviour
{
    public float velocidade;
    public GameObject posicaoFinal;
    public Vector3 posicaoAlvo;
    public bool capturado;
    public GameObject gerenciador;
    public Transform prefabGameOver;

    // Start is called before the first frame update
    void Start()
    {
        capturado = false;
        GameObject alvo = GameObject.Find("player"); // guarda posição do objeto de interesse
        // Only the starting position is stored, so the bird heads to where the player was, not
        // where the player moves later.
        posicaoAlvo = alvo.transform.position;
        posicaoFinal = GameObject.Find("spawnPassaroFim");
        gerenciador = GameObject.Find("Gerenciador");
    }

    // Update is called once per frame
    void Update()
    {
        VerificarCaptura();
        VerificarChegadaSpawnFinal();
    }

    void VerificarCaptura()
    {
        if (capturado == false) // Se não capturou
        {
            MoverParaAlvo();
        }
        else // se capturou
        {
            MoverComAlvoCapturado();
        }
    }

    void MoverParaAlvo()
    {
        // Normalizing gives a unit direction, so the bird moves at velocidade units per second
        // whatever the distance.
        Vector3 direcao = (posicaoAlvo - transform.position).normalized; // podemos normalizar
        transform.position += direcao * velocidade * Time.deltaTime;

    }
    void MoverComAlvoCapturado()
    {
        Vector3 direcao = (posicaoFinal.transform.position - transform.position).normalized; // podemos normalizar
        transform.position += direcao * velocidade * Time.deltaTime;
    }


    void OnTriggerEnter(Collider col)
    {

        Debug.Log("colidiu com o alvo");

        if (col.name == "player")
        {
            col.gameObject.GetComponent<Renderer>().enabled = false;
            this.gameObject.GetComponent<Animator>().SetBool("vooComMinhoca", true);
            // From now on, VerificarCaptura steers the bird toward the end point instead of the
            // target.
            capturado = true;

        }

    }

    void VerificarChegadaSpawnFinal()
    {
        if (Vector3.Distance(this.gameObject.transform.position, posicaoFinal.transform.position) <= 3.0f)
        {
            Instantiate(prefabGameOver, Vector3.zero, Quaternion.identity);
            Destroy(this.gameObject);

        }
    }
}
