using UnityEngine;

/// <summary>
/// Mirrors VerificarAnimacao in Minhoca, driving the same "up" parameter from estadoMovimentacao.
/// </summary>
public class MinhocaAnim : MonoBehaviour
{
    private Minhoca minhoca;
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        minhoca =  this.GetComponent<Minhoca>();
        anim = this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (minhoca.estadoMovimentacao == true)
        {
            anim.SetBool("up",true);
        }else{
            anim.SetBool("up",false);
        }
    }
}
