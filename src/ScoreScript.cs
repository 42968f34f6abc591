/*
 * Shows the best score from PlayerPrefs at start, then rereads and shows it once more after two
 * seconds, so a value saved meanwhile appears.
 */
using UnityEngine;
using System.Collections;

public class ScoreScript : MonoBehaviour
{
    public TextMesh text;
    // Use this for initialization
    void Start()
    {

        int best = PlayerPrefs.GetInt("BestScore", 0);
        text.text = "Best Scores: " + best.ToString();
        StartCoroutine("checkScores");

    }

    IEnumerator checkScores() {
        yield return new WaitForSeconds(2f);
        int best = PlayerPrefs.GetInt("BestScore", 0);
        text.text = "Best Scores: " + best.ToString();
    }
}
