/*
 * Sets up Google Play Games sign-in and picks the first language code. Start activates the
 * platform and calls Signed. Unless a language was already chosen through lang.change, it then
 * stores PlayerPrefs "count" from the system language. Signed requests sign-in and loads the
 * "game" scene two seconds later, whatever the sign-in result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System;


public class sign : MonoBehaviour
{
    public void Signed()
    {
        // RequestServerAuthCode(false) asks for a server auth code without forcing a refresh
        // token.
        PlayGamesClientConfiguration config = new
           PlayGamesClientConfiguration.Builder()
           .RequestEmail()
           .RequestServerAuthCode(false)
           .RequestIdToken()
           .Build();
        PlayGamesPlatform.InitializeInstance(config);

        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        // The callback only logs the result and, on success, sets where popups appear; the scene
        // load below does not wait for it.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.TOP);
                Debug.Log("Succes");
            }
            else
            {
                Debug.Log("Failed");
            }
        }
);
        StartCoroutine(waitAndLoad());
     
    }

    IEnumerator waitAndLoad()
    {
        yield return new WaitForSeconds(2.0f);
        SceneManager.LoadScene("game");
        yield return null;
    }
    // Start is called before the first frame update
    private string langu;

    static Action<bool> oc;
    void Start()
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        Signed();
        if (PlayerPrefs.GetInt("islangset") != 1)
        { 
            langu = (Application.systemLanguage.ToString());
            
            Debug.Log(langu);
            // This matches the SystemLanguage enum name: Russian gives 3, Romanian 2, and any
            // other language 1, the codes that lang reads.
            switch (langu)
            {
                case "Russian":
                    PlayerPrefs.SetInt("count", 3);
                    break;
                case "Romanian":
                    PlayerPrefs.SetInt("count", 2);
                    break;
                default:
                    PlayerPrefs.SetInt("count", 1);
                    break;
            }
        }
        else
        {
            // Once islangset is 1, each run keeps the picked count and resets reclama to 0.
            PlayerPrefs.SetInt("reclama", 0);
        }
    }

}
