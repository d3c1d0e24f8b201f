/*
 * Steps between questions and scenes. When keys are enabled, they move the shared question index
 * by one and reload the current scene so it shows the new question. Stepping past either end loads
 * the previous scene in build order instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    [SerializeField] private KeyCode nextKey;
    [SerializeField] private KeyCode prevKey;
    [SerializeField] private bool useKeys;
    
    void Update() 
    {
        if(Input.GetKeyDown(nextKey) && useKeys)
        {
            ChangeQuestion(1);
        }
        
        if(Input.GetKeyDown(prevKey) && useKeys)
        {
            ChangeQuestion(-1);
        }   
    }

    public void LoadNextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
    }

    public void LoadPreviousLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex-1);
    }

    public void ChangeQuestion(int change)
    {
        // Example: with 3 questions at index 2, a change of 1 gives 3, which fails this check, so
        // the previous scene loads and the index stays 2.
        if(manager.questionNumber+change < manager.Questions.Count && manager.questionNumber+change >= 0)
        {
            manager.questionNumber += change;
            // Reloading the active scene reruns the Start methods that read
            // manager.questionNumber.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else
        {
            LoadPreviousLevel();
        }
    }
}
