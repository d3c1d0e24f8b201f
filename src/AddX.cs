/*
 * Tracks strikes for a round. One key adds a strike and another removes one, and the animator gets
 * the count as its "Xs" float. At four or more strikes, revealed answers stop adding points. At
 * five or more, the logo's reveal is cleared every frame.
 */
using UnityEngine;

public class AddX : MonoBehaviour
{
    [SerializeField] public float Xs;
    [SerializeField] public Animator animator;
    [SerializeField] public PointManager pointManager;
    [SerializeField] public buttonFade logo;
    [SerializeField] public AudioSource soundEffect;
    [SerializeField] public KeyCode PlusX, MinusX;

    void Update()
    {
        // These checks run every frame, so the flags stay off while the count is high; only the
        // removal path below turns counting back on.
        if (Xs >= 4)
        {
            pointManager.countPts = false;
        }
        if (Xs >= 5)
        {
            logo.activated = false;
        }
        if(Input.GetKeyDown(PlusX))
        {
            AddanX();            
        }
        if(Input.GetKeyDown(MinusX))
        {
            Xs--;
            animator.SetFloat("Xs", Xs);            
            // Taking away the fourth strike lets revealed answers count again.
            if(Xs == 3)
            {
                pointManager.countPts = true;
            }
        }
    }

    public void AddanX()
    {
        Xs++;
        animator.SetFloat("Xs", Xs);
        // Only the first four strikes play the sound; a fifth updates the animator silently.
        if(Xs <= 4)
        {
            soundEffect.Play();
        }        
    }
}
