/*
 * Menu UI handlers: show the signed-in user's name, switch scenes by name, sign out, and open the
 * achievements and leaderboard screens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;



public class start : MonoBehaviour
{
    public Text usern;

    private string UserName;

    /// <summary>
    /// The name is copied every frame, so the label fills in once sign-in completes.
    /// </summary>
    void Update()
    {
        UserName = Social.localUser.userName;
        usern.text = UserName;
    }

    public void changeScene(string name)
    {
        SceneManager.LoadScene(name);
    }
    public void Sign_Out()
    {
        PlayGamesPlatform.Instance.SignOut();
    }
    public void Achievements_UI()
    {
        
        Social.ShowAchievementsUI();
    }
    public void Lboard_UI()
    {
        Social.ShowLeaderboardUI();
    }
}
