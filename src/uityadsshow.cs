using UnityEngine;
using UnityEngine.SocialPlatforms;

public class uityadsshow : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

        float score = PlayerPrefs.GetFloat("Score");
        Debug.Log(score);
        // A missing Score key reads as 0, so nothing is reported until a score is saved.
        if (score >= 1)
        {
            // The cast truncates, so 3.7 reports as 3.
            Social.ReportScore((long)score,leader.leaderboard_top_score, success =>
            {

            });

        }
    }

    
    // Update is called once per frame
    void Update()
    {

    }

}
