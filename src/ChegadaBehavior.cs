/*
 * Goal trigger: when an object named "player" enters, it is destroyed, the arrival flag is set and
 * the manager is asked to advance the level.
 */
using UnityEngine;

public class ChegadaBehavior : MonoBehaviour
{
    public bool chegou;
    public GameObject gerenciador;

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("colidiu com o alvo");
        if (col.name == "player")
        {
            Destroy(col.gameObject);
            chegou = true;
            gerenciador.GetComponent<Gerenciador>().ProximoLevel();
        }
    }
}
