/*
 * Wind wave that plays its sound once when spawned, moves right at velocidade and destroys itself
 * past x = 11. Its audio pauses and resumes with the manager's pausado flag.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))]
public class OndaVentoBehavior : MonoBehaviour
{
    private GameObject gerenciador;
    public AudioClip som;
    private AudioSource audio;
    public float velocidade;

    // Start is called before the first frame update
    void Start()
    {
        // Waves are created at runtime, so the manager is found by name; the scene needs an object
        // called Gerenciador.
        gerenciador = GameObject.Find("Gerenciador");
        audio = GetComponent<AudioSource>();
        audio.PlayOneShot(som, 0.7f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.right * velocidade * Time.deltaTime;
        if (transform.position.x >= 11.0f)
        {
            Destroy(this.gameObject);
        }
        if (gerenciador.GetComponent<Gerenciador>().pausado == true)
        {
            audio.Pause();
        }
        else if (gerenciador.GetComponent<Gerenciador>().pausado == false)
        {
            audio.UnPause();
        }



    }
}
