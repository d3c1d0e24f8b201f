using UnityEngine;
using TMPro;

public class addTeamPoints : MonoBehaviour
{
    [SerializeField] private KeyCode assignKey;
    [SerializeField] private int teamIndex;
    [SerializeField] private bool isATeam = true;
    public TextMeshProUGUI teamNameDisplay;
    public TMP_InputField textDisplay;
    private PointManager pm;    
    private manager manager;

    public float displayedPoints;
    public float pointDiff;
    public bool updatingPoints;
    
    void Start()
    {
        //get components
        pm = GetComponentInParent<PointManager>();
        this.manager = GameObject.FindWithTag("GameManager").GetComponent<manager>();
        textDisplay = GetComponentInChildren<TMP_InputField>();   


        // Only team entries read a saved score and name; the shared board has none.
        if(isATeam)
        {
            //assign points
            pointDiff = manager.teamPoints[teamIndex];
            displayedPoints = manager.teamPoints[teamIndex];
            textDisplay.text = manager.teamPoints[teamIndex].ToString("0");
            teamNameDisplay.text = manager.teamNames[teamIndex];
        }
    }

    void Update()
    {
        //assign the points
        if(Input.GetKeyUp(assignKey))
        {
            updatingPoints = true;
            pointDiff += pm.board.pointDiff;
            pm.board.updatingPoints = true;
            pm.board.pointDiff = 0;
        }
        // A team writes its shown value back every frame, so the score survives scene reloads on
        // the persistent manager; the shared board has no saved score.
        if(isATeam)
        {
            manager.teamPoints[teamIndex] = displayedPoints;
        }
    }
}
