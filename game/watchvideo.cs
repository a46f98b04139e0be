/*
 * Offers a rewarded video. If one is available it is shown, and on completion GameManager advances
 * the level and the Loading scene opens. Otherwise CrazyLevelScene loads again.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class watchvideo : MonoBehaviour {

    private string levelname;
    bool completed;

	// Use this for initialization
	void Start () {

        // Requests the rewarded ad at index 0, the same index that watchVideo checks and shows.
        ConsoliAds.Instance.LoadRewarded(0);
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
    }

    // Update is called once per frame
    void Update () {
	}

    public void ifVideoWatched()
    {
        // Needs a GameManager on this same object.
        GetComponent<GameManager>().nextLevel();
        Application.LoadLevel("Loading");
    }

    public void ifVideoNotWatched()
    {
        Application.LoadLevel("CrazyLevelScene");
    }

    public void watchVideo()
    {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            ConsoliAds.Instance.ShowRewardedVideo(0);
        }
        else
        {
            ifVideoNotWatched();
        }

        
    }

    void onRewardedVideoCompleted()
    {
        ifVideoWatched();
    }
}
