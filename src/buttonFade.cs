/*
 * Fades an image's material through its _Fade property. A key press or activateAnswer sets
 * activated, but only when the manager allows reveals. While activated, fade falls toward 0 at
 * fadeSpeed per second, and clearing activated makes it climb back toward 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonFade : MonoBehaviour
{
    public KeyCode key;
    private Material material;
    public bool activated;
    private float fade = 1;
    public float fadeSpeed = 0.05f;
    private Image image;

    void Start()
    {
        image = GetComponent<Image>();
        material = image.material;
        material.SetFloat("_Fade", fade);
    }

    void Update()
    {
        // The manager is looked up by tag only when the key goes down, because && skips the lookup
        // otherwise.
        if(Input.GetKeyDown(key) && GameObject.FindWithTag("GameManager").GetComponent<manager>().canRevealAnswers)
        {
            activated = true;
        }

        // Fade is not clamped, so its last step can pass 0 or 1 by one frame's change before these
        // checks stop it.
        if(activated && fade > 0)
        {
            fade -= Time.deltaTime*fadeSpeed;
            material.SetFloat("_Fade", fade);
        }
        if(!activated && fade < 1)
        {
            fade += Time.deltaTime*fadeSpeed;
            material.SetFloat("_Fade", fade);
        }
    }

    public void activateAnswer()
    {
        if(GameObject.FindWithTag("GameManager").GetComponent<manager>().canRevealAnswers)
        {
            activated = true;
        }
    }

}
