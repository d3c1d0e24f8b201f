/*
 * Saves and loads the question set as JSON in the application's data folder and exports questions
 * and answers as a CSV spreadsheet. QuestionListClass bundles the static question list, team names
 * and color flag so JsonUtility can serialize them together. Loading assigns them back to the
 * manager's static fields. Saving also writes the CSV and resets the editor's last-saved timer.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using TMPro;

public class saveQuestionData : MonoBehaviour
{
    [System.Serializable]
    public class QuestionListClass
    {
        public List<manager.question> q = new List<manager.question>();
        public string[] teamNames = new string[4];
        public bool useTeamColors;
    }

    private string saveFile = "";
    private string csvPath = "";
    [SerializeField] private TMP_InputField jsonPathDisplay;
    [SerializeField] private TMP_InputField csvPathDisplay;
    [SerializeField] private inuptQuestions input;
    QuestionListClass questionList = new QuestionListClass();
    int errorCount;
    manager m;

    void Awake()
    {
        assignPath();
        m = GetComponent<manager>();
    }

    void Update() 
    {
        if(jsonPathDisplay != null)
        {
            jsonPathDisplay.text = "JSON File Path: " + saveFile;
            // The paths are shown only in scenes that have these fields; csvPath stays empty until
            // a save writes the CSV.
            csvPathDisplay.text = "Spreadsheet File Path (Read Only): " + csvPath;
        }
    }


    public void loadQuestions()
    {
        // A missing file gets one retry after the path is set again. errorCount is never reset, so
        // later loads with a missing file do not retry.
        if(File.Exists(saveFile))
        {
            string content = File.ReadAllText(saveFile);
            questionList = JsonUtility.FromJson<QuestionListClass>(content);
            // The loaded list replaces the static list object, so every reader of
            // manager.Questions sees the file's data from here on.
            manager.Questions = questionList.q;
            manager.teamNames = questionList.teamNames;
            manager.useColors = questionList.useTeamColors;
            Debug.Log("Question Data Loaded!");
        }
        else
        {
            assignPath();
            errorCount++;
            if(errorCount < 2)
            {
                loadQuestions();
            }
        }
    }

    public void saveQuestions()
    {
        // These fields take references to the manager's lists rather than copies before
        // serializing.
        questionList.q = manager.Questions;
        questionList.teamNames = manager.teamNames;
        questionList.useTeamColors = manager.useColors;
        string json = JsonUtility.ToJson(questionList);
        File.WriteAllText(saveFile, json);
        writeToCSV();
        
        Debug.Log("Question Data Saved!");
        if(input != null)
        {
            input.lastSaved = 0;
        }
    }

    private void assignPath()
    {
        saveFile = Application.dataPath + "/questionStorage.json";
        Debug.Log(saveFile);
    }

    public void writeToCSV()
    {
        csvPath = Application.dataPath + "/answerSpreadsheet.csv";
        // The header is written by truncating the file, which is then reopened in append mode for
        // the rows.
        TextWriter writer = new StreamWriter(csvPath, false);

        string tempString = "Question";
        for(int i = 0; i < 8; i++)
        {
            // The header has nine columns: Question, then Answer 1 through Answer 8.
            tempString = tempString + ", Answer " + (i+1).ToString();
        }
        writer.WriteLine(tempString);
        writer.Close();

        writer = new StreamWriter(csvPath, true);
        for(int i = 0; i < manager.Questions.Count; i++)
        {
            // Each row holds the question text and its answers; point values are not exported.
            tempString = csvField(manager.Questions[i].questionText);
            for(int j = 0; j < manager.Questions[i].answers.Length; j++)
            {
                tempString += ",";
                tempString += csvField(manager.Questions[i].answers[j]);
            }
            writer.WriteLine(tempString);
        }

        writer.Close();
    }

    // A text holding a comma, quote or line break is quoted, with its quotes doubled, so it stays
    // in one cell.
    private string csvField(string text)
    {
        if(text != null && text.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) >= 0)
        {
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
        return text;
    }
}
