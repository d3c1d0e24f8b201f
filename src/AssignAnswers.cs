/*
 * Copies the current question's answers and values from the static question list into the answer
 * slots. It then enables each slot and labels the screen with the one-based question number, for
 * example "Q3" for index 2.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
public class AssignAnswers : MonoBehaviour
{
    [SerializeField] private List<AssignStrings> answerScripts = new List<AssignStrings>();
    [SerializeField] private TextMeshProUGUI Questiondisp;

    // Start is called before the first frame update
    void Start()
    {
        //assign data
        for (int i = 0; i < 8; i++)
        {
            // Only eight slots are read; a null answer leaves that slot's own values in place.
            if (manager.Questions[manager.questionNumber].answers[i] != null)
            {
                answerScripts[i].Answer = manager.Questions[manager.questionNumber].answers[i];
                answerScripts[i].Value = manager.Questions[manager.questionNumber].values[i];
            }
        }
        for (int i = 0; i < answerScripts.Count; i++)
        {
            // Slots are enabled only after the copy, so a slot that starts disabled runs its Start
            // with the copied data.
            answerScripts[i].enabled = true;
        }

        Questiondisp.text = "Q" + (manager.questionNumber + 1).ToString("0");
    }
}
