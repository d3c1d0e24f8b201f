/*
 * Edits the question list held on the manager, one question at a time. Every frame it copies the
 * question text, eight answers and eight values from the input fields into the current question,
 * so edits are stored without an apply step. changeQuestion wraps the index and refills the
 * fields. addQuestion appends a blank question, and deleteQuestion removes the current one while
 * keeping at least one. It also counts the seconds since the last save, which saveQuestionData
 * resets.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class inuptQuestions : MonoBehaviour
{
    [SerializeField] private TMP_InputField[] answerInputs = new TMP_InputField[8];
    [SerializeField] private TMP_InputField[] valueInputs = new TMP_InputField[8];
    [SerializeField] private TMP_InputField questionNameInput;
    [SerializeField] private TextMeshProUGUI questionIndicator;
    [SerializeField] private TextMeshProUGUI saveText;
    private int index;
    public float lastSaved;

    void Start()
    {
        index = 0;
        
        for(int i = 0; i < 8; i++)
        {
            answerInputs[i].placeholder.GetComponent<TextMeshProUGUI>().text = "Answer " + (i+1).ToString() + "...";
        }
        // An empty list means nothing was loaded, so default team names are set and a first
        // question is created.
        if(manager.Questions.Count < 1)
        {
            manager.teamNames.SetValue("Team One", 0);
            manager.teamNames.SetValue("Team Two", 1);
            manager.teamNames.SetValue("Team Three", 2);
            manager.teamNames.SetValue("Team Four", 3);
            addQuestion();
        }
        changeQuestion(0);
    }


    void Update()
    {
        // This keeps at least one question, so the index used below is valid.
        if(manager.Questions.Count == 0)
        {
            index = 0;
            addQuestion();
            changeQuestion(0);
        }
        for(int i = 0; i < 8; i++)
        {
            manager.Questions[index].questionText = questionNameInput.text;
            manager.Questions[index].answers[i] = answerInputs[i].text;
            int value;
            // A value that is not a whole number, such as an empty field, is reset to "0" in the
            // field, and the next frame then stores 0.
            if(int.TryParse(valueInputs[i].text, out value))
            {
                manager.Questions[index].values[i] = int.Parse(valueInputs[i].text);
            }
            else
            {
                valueInputs[i].text = "0";
            }
        }
        questionIndicator.text = "Question " + (index+1).ToString() + "/" + manager.Questions.Count.ToString();
        lastSaved += Time.deltaTime;
        // Under a minute shows seconds; after that, rounded minutes, for example 150 seconds shows
        // "3 min.".
        if(lastSaved < 60)
        {
            saveText.text = "(Last Saved " + lastSaved.ToString("0") + " sec. ago)";
        }
        else
        {
            saveText.text = "(Last Saved " + (lastSaved/60f).ToString("0") + " min. ago)";
        }
    }

    public void changeQuestion(int indexChange)
    {
        // The fields must be refilled before the next Update copies them back; otherwise the old
        // question's text would overwrite the newly selected one. Example with 3 questions: index
        // 2 plus 1 wraps to 0, and index 0 minus 1 wraps to 2.
        index += indexChange;
        if(index >= manager.Questions.Count)
        {
            index = 0;
        }
        else if(index < 0)
        {
            index = manager.Questions.Count-1;
        }
        for(int i = 0; i < 8; i++)
        {
            questionNameInput.text = "";
            answerInputs[i].text = "";
            valueInputs[i].text = "0";
            answerInputs[i].text = manager.Questions[index].answers[i];
            valueInputs[i].text = manager.Questions[index].values[i].ToString();
            questionNameInput.text = manager.Questions[index].questionText;
        }
        questionNameInput.placeholder.GetComponent<TextMeshProUGUI>().text = "Question " + (index+1).ToString() + "...";
    }

    public void addQuestion()
    {
        manager.question Question = new manager.question();
        manager.Questions.Add(Question);
        // The index points at the new question before the fields are refilled.
        index = manager.Questions.Count-1;
        changeQuestion(0);
        
    }

    public void deleteQuestion()
    {
        if(manager.Questions.Count > 1)
        {
            manager.Questions.Remove(manager.Questions[index]);
            // If the last question was deleted, the index now equals Count, and changeQuestion
            // wraps it to 0.
            changeQuestion(0);
        }
    }

    public void printAnswers()
    {
        Debug.Log("Question " + (index + 1) + ":");
        for(int i = 0; i < 8; i++)
        {
            Debug.Log(i+1 + ". " + manager.Questions[index].answers[i] + "  " + manager.Questions[index].values[i]);
        }
    }
}
