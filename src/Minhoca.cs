/*
 * Controls the worm. Each frame it clamps the worm to the camera view, sets the "up" animator flag
 * from estadoMovimentacao, and applies accelerometer force while the screen is touched. Touching
 * the screen counts as moving, and a trigger with a collider tagged ondaVento kills the worm only
 * while it is moving. Gerenciador reads estadoVida to react to that death.
 */
using UnityEngine;

public class Minhoca : MonoBehaviour
{
    public bool estadoMovimentacao;
    public bool estadoVida;
    public float velocidade;
    public float velocidadeAcelerometro;
    public Rigidbody rigidBody;
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        estadoVida = true;
        rigidBody = this.GetComponent<Rigidbody>();
        anim = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        VerificarLimitesDeTela();
        VerificarAnimacao();
        VerificarInputDispositivoMovel();
    }

    void VerificarInputDispositivoMovel()
    {
        // Only a live worm with at least one finger on the screen moves; lifting every finger, or
        // dying, stops it at once by zeroing its velocity.
        if(estadoVida == true && Input.touchCount > 0) //Detecta quando algo está tocando na tela do dispositivo
        {

            var accX = Input.acceleration.x;
            var accY = Input.acceleration.y;
            // The 0.5 offset shifts the vertical neutral point: accY of -0.5 gives no vertical
            // force, and accY of 0 pushes up at half of velocidadeAcelerometro.
            rigidBody.AddForce(accX * velocidadeAcelerometro, (accY + 0.5f) * velocidadeAcelerometro, 0.0f);
            estadoMovimentacao = true;
            
        }else{
            estadoMovimentacao = false;
            rigidBody.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Keyboard movement that moves the transform directly; the keys are checked in the order up,
    /// down, right, left, so only the first one held counts in a frame.
    /// </summary>
    void verificarInput()
    {
        if(estadoVida == true)
        {
            if(Input.GetKey(KeyCode.UpArrow))
            {
                transform.position += Vector3.up * velocidade * Time.deltaTime;
                estadoMovimentacao = true;
            }
            else if(Input.GetKey(KeyCode.DownArrow))
            {
                transform.position += Vector3.down * velocidade * Time.deltaTime;
                estadoMovimentacao = true;
            }
            else if(Input.GetKey(KeyCode.RightArrow))
            {
                transform.position += Vector3.right * velocidade * Time.deltaTime;
                estadoMovimentacao = true;
            }
            else if(Input.GetKey(KeyCode.LeftArrow))
            {
                transform.position += Vector3.left * velocidade * Time.deltaTime;
                estadoMovimentacao = true;
            }
            else
            {
                estadoMovimentacao = false;
            }
        }

    }

    void VerificarLimitesDeTela()
    {
        // The worm's depth from the camera is the distance ViewportToWorldPoint needs to map the
        // viewport corners onto the worm's plane.
        var posicaoZCamera = transform.position.z - Camera.main.transform.position.z;
        var limiteXMinimo = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, posicaoZCamera)).x;
        var limiteXMaximo = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, posicaoZCamera)).x;
        var limiteYMinimo = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, posicaoZCamera)).y;
        var limiteYMaximo = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, posicaoZCamera)).y;

        // Clamping keeps the worm inside the visible rectangle, for example between the world x of
        // the left and right screen edges; z is left unchanged.
        transform.position = new Vector3(
        Mathf.Clamp(transform.position.x, limiteXMinimo, limiteXMaximo),
        Mathf.Clamp(transform.position.y, limiteYMinimo, limiteYMaximo),
        transform.position.z
        );

    }

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Colidiu");

        if (col.tag == "ondaVento")
        {
            // A worm that is standing still survives the wave; only moving while it hits is fatal.
            if (estadoMovimentacao == true)
            {
                Debug.Log("Colidiu e Você estava exposto");
                estadoVida = false;
            }
        }
    }

    void VerificarAnimacao()
    {
       
        if (estadoMovimentacao == true)
        {
            anim.SetBool("up",true);
        }else{
            anim.SetBool("up",false);
        }
        
        
    }
}
