/*
 * Shows one answer slot. On start it fills its text fields, or destroys itself when its value is
 * zero or less. It then waits for its child fade to be activated. At that point it adds its value
 * to the board once, if counting is on, and plays its sound.
 */
using UnityEngine;
using TMPro;

public class AssignStrings : MonoBehaviour
{
    public TextMeshProUGUI answerText;
    public TextMeshProUGUI pointValue;
    public string Answer;
    public int Value;
    private PointManager pointManager;
    private AudioSource soundEffect;
    private buttonFade fade;
    private bool hasAwardedPts;

    void Start()
    {
        soundEffect = GetComponent<AudioSource>();
        pointManager = GameObject.FindWithTag("PointManager").GetComponent<PointManager>();
        fade = GetComponentInChildren<buttonFade>();
        //assign the answers & values
        if(Value > 0)
        {
            answerText.text = Answer;
            pointValue.text = Value.ToString("0");
        }
        else
        {
            //delete self
            Destroy(gameObject);
        }
    }

    private void Update() 
    {
        // hasAwardedPts makes this run once, so an answer revealed while counting is off plays its
        // sound but is never counted later.
        if(!hasAwardedPts && fade.activated)
        {
            if(pointManager.countPts)
            {
                pointManager.board.pointDiff += Value;
                // This flag makes PointManager animate the board's display toward the new total.
                pointManager.board.updatingPoints = true;
            }
            soundEffect.Play();
            hasAwardedPts = true;
        }
    }
}
