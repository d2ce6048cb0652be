using UnityEngine;
using UnityEngine.UI;
public class Texto : MonoBehaviour
{
    private Text texto;

    // Start is called before the first frame update
    void Start()
    {
        texto = GetComponent<Text> ();
    }

    // Update is called once per frame
    void Update()
    {
        // Shows live X tilt each frame, useful for checking accelerometer input.
        texto.text = Input.acceleration.x.ToString ();
    }
}
