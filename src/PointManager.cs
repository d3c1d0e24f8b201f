/*
 * Animates the score displays for the shared board and each team. Every frame, each display counts
 * toward its target pointDiff. While a display is idle, a number typed into its input field
 * becomes its new value. countPts decides whether revealed answers add to the board. The reveal
 * switches set canRevealAnswers on the manager, which Start finds by tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointManager : MonoBehaviour
{
    public addTeamPoints board;
    public addTeamPoints[] teamScores = new addTeamPoints[4];
    public bool countPts;
    manager manager;

    void Start()
    {
        this.manager = GameObject.FindWithTag("GameManager").GetComponent<manager>();
        // With colors off, all team names and score texts are forced to white.
        if(!manager.useColors)
        {
            for(int i = 0; i < teamScores.Length; i++)
            {
                teamScores[i].teamNameDisplay.color = Color.white;
                teamScores[i].textDisplay.textComponent.color = Color.white;
            }
        }
    }

    void Update()
    {
        //point counting
        updatePoints(board);
        for(int i = 0; i < teamScores.Length; i++)
        {
            updatePoints(teamScores[i]);
        }
    }
    
    /// <summary>
    /// Flips countPts, the same flag that strike counts set and clear.
    /// </summary>
    public void ToggleCountPts()
    {
        if(countPts)
        {
            countPts = false;
        }
        else if(!countPts)
        {
            countPts = true;
        }
    }

    /// <summary>
    /// While updatingPoints is set, displayedPoints moves 30 points per second toward pointDiff and
    /// snaps to it once within 1. For example, going from 0 to 20 takes about two-thirds of a
    /// second.
    /// </summary>
    public void updatePoints(addTeamPoints team)
    {
        if(team.updatingPoints)
        {
            //close points
            if(Mathf.Abs(team.pointDiff - team.displayedPoints) < 1)
            {
                team.displayedPoints = team.pointDiff;
                team.updatingPoints = false;
            }
            //counting upwards
            else if(team.displayedPoints < team.pointDiff)
            {           
                team.displayedPoints += 30f * Time.deltaTime;
            }
            //counting downwards
            else if(team.displayedPoints > team.pointDiff)
            {           
                team.displayedPoints -= 30f * Time.deltaTime;
            }   
            team.textDisplay.text = team.displayedPoints.ToString("0");
        }
        else
        {
            // When idle, a typed number becomes both the shown and the target value, so hand edits
            // stick; text that is not a whole number is ignored.
            int i;
            if(int.TryParse(team.textDisplay.text, out i))
            {
                team.displayedPoints = int.Parse(team.textDisplay.text);
                team.pointDiff = team.displayedPoints;
            }
        }
    }

    public void revealAnswersOn()
    {
        manager.canRevealAnswers = true;
    }
    public void revealAnswersOff()
    {
        manager.canRevealAnswers = false;
    }
}
