/*
 * Holds game state shared across scenes. The question list, question number, team names and color
 * flag are static, while team points and the reveal flag live on one instance kept across scene
 * loads. Awake destroys any extra copy and has the kept one load the saved questions.
 */
using System.Collections.Generic;
using UnityEngine;

public class manager : MonoBehaviour
{
    [System.Serializable]
    public class question 
    {
        public string questionText;
        public string[] answers = new string[8];
        public int[] values = new int[8];
    }
    public static List<question> Questions = new List<question>();

    public static int questionNumber;
    public static string[] teamNames = new string[4];
    public float[] teamPoints = new float[4];
    public static bool useColors = true;
    public bool canRevealAnswers = true;
    
    void Awake()
    {
        // The new copy also counts in this search, so a result above one means another copy
        // survived from an earlier scene.
        if(GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
        GetComponent<saveQuestionData>().loadQuestions();
    }  
}
