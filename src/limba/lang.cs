/*
 * Localizes the scene's UI by a language code stored under PlayerPrefs "count" (1, 2 or 3). Start
 * looks up objects by name, sets their Text and the lang_icon sprite, and fills the four direction
 * strings. change cycles the stored code and loads the "game" scene, so Start runs again with the
 * new value. dir reruns Start and maps a direction number to its word. sunet plays the recorded
 * voice for the same number in the current language. Both use one numbering: 1 selects sSUS, 2
 * sJOS, 3 sDreapta and 4 sStanga, matching the sus, jos, dreapta and stanga audio objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
namespace limba
{
    public class lang : MonoBehaviour
    {


        /// <summary>
        /// Direction words for the current language, rewritten by each Start pass that matches a
        /// language; otherwise they keep whatever value they already held.
        /// </summary>
        public string sSUS;
        public string sJOS;
        public string sStanga;
        public string sDreapta;

        public Sprite en;
        public Sprite ro;
        public Sprite ru;

        private string langu;
        /// <summary>
        /// The initial 1 is replaced at once by the stored value in Start, so the stored code, not
        /// this default, decides the language.
        /// </summary>
        private int count=1;
        private void Start()
        {
            // GetInt returns 0 when "count" was never stored; 0 or any value outside 1 to 3
            // matches no case below, so texts, icon and direction fields are all left unchanged.
            count = PlayerPrefs.GetInt("count");
            print(count);
            switch (count)
            {
                case 1:
                    
                    // Each try block covers one group of names. GameObject.Find returns null for a
                    // name that is not in the loaded scene, so the first missing name throws. The
                    // catch logs and skips the rest of that group, while earlier lines in the
                    // group have already been applied. A scene therefore only needs the objects of
                    // the groups it shows.
                    try
                    {
                        GameObject.Find("name0").GetComponent<Text>().text = "Hello";
                        GameObject.Find("Start").GetComponent<Text>().text = "Play";
                        GameObject.Find("lang_icon").GetComponent<SpriteRenderer>().sprite = en;
                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip menu");
                    }
                    
                    
                    // Score-screen group, with the same skip-on-first-missing rule.
                    try
                    {
                        GameObject.Find("puncte").GetComponent<Text>().text = "points";

                        // The buttons hold their Text on a child object, hence
                        // GetComponentInChildren, while puncte and hs carry their Text directly.
                        GameObject.Find("Button").GetComponentInChildren<Text>().text = "Retry";
                        GameObject.Find("Main").GetComponentInChildren<Text>().text = "Main screen";
                        GameObject.Find("hs").GetComponent<Text>().text = "HIGHSCORE: ";
                    }
                    catch(NullReferenceException e)
                    {
                        print("Skip Game");
                    }

                    // This catch logs the same message as the previous group, so the log alone
                    // does not tell which of the two groups was skipped.
                    try
                    {
                        GameObject.Find("Reguli").GetComponentInChildren<Text>().text = "Rules";
                        GameObject.Find("reguli_2").GetComponentInChildren<Text>().text = "1. It's easy game \n2. Tap to 'Play'\n3. Hear the voice\n4. Place the device right \n5. Earn points";
                        GameObject.Find("reguli_3").GetComponentInChildren<Text>().text = "Are you able to make as many points as possible and be first?";
                        GameObject.Find("Inapoi").GetComponentInChildren<Text>().text = "Back";
                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip Game");
                    }

                    // These are set after all three groups whether or not any were skipped, so dir
                    // still gets the words in a scene that has none of these objects.
                    sSUS = "UP";
                    sJOS = "Down";
                    sStanga = "Left";
                    sDreapta = "Right";
                    
                    break;
                // Same object names and groups as case 1; only the strings and the ro sprite
                // differ. A new language needs every group repeated under a new case, plus
                // matching changes in change, sunet and the language detection in sign.
                case 2:
                    try
                    {
                        GameObject.Find("name0").GetComponent<Text>().text = "Salut";
                        GameObject.Find("Start").GetComponent<Text>().text = "Începe";
                        GameObject.Find("lang_icon").GetComponent<SpriteRenderer>().sprite =ro;
                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip menu");
                    }


                    try
                    {
                        GameObject.Find("puncte").GetComponent<Text>().text = "Puncte";

                        GameObject.Find("Button").GetComponentInChildren<Text>().text = "Reîncearcă";
                        GameObject.Find("Main").GetComponentInChildren<Text>().text = "Meniu";
                        GameObject.Find("hs").GetComponent<Text>().text = "RECORD: ";
                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip Game");
                    }

                    try
                    {
                        GameObject.Find("Reguli").GetComponentInChildren<Text>().text = "Reguli";
                        GameObject.Find("reguli_2").GetComponentInChildren<Text>().text = "1. Este un joc simplu \n2. Apasă 'Începe'\n3. Ascultă vocea\n4. Poziționează telefonul corect\n5. Acumulează puncte";
                        GameObject.Find("reguli_3").GetComponentInChildren<Text>().text = "Ești în stare să faci cât mai multe puncte și să fii primul?";
                        GameObject.Find("Inapoi").GetComponentInChildren<Text>().text = "Înapoi";
                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip Game");
                    }

                    sSUS = "Sus";
                    sJOS = "Jos";
                    sStanga = "Stânga";
                    sDreapta = "Dreapta";
                    
                    break;
                case 3:
                    try
                    {
                        GameObject.Find("name0").GetComponent<Text>().text = "Привет";
                        GameObject.Find("Start").GetComponent<Text>().text = "Играть";
                        GameObject.Find("lang_icon").GetComponent<SpriteRenderer>().sprite = ru;

                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip menu");
                    }


                    try
                    {
                        GameObject.Find("puncte").GetComponent<Text>().text = "очков";

                        GameObject.Find("Button").GetComponentInChildren<Text>().text ="Ешё раз";
                        GameObject.Find("Main").GetComponentInChildren<Text>().text = "На главную";
                        GameObject.Find("hs").GetComponent<Text>().text = "РЕКОРД: ";
                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip Game");
                    }

                    try
                    {
                        GameObject.Find("Reguli").GetComponentInChildren<Text>().text = "Правилы";
                        GameObject.Find("reguli_2").GetComponentInChildren<Text>().text = "1. Это простая игра\n2. Нажми 'Играть'\n3. Слушай голос\n4. Положите телефон правильно\n5. Набирай очки";
                        GameObject.Find("reguli_3").GetComponentInChildren<Text>().text = "Сможешь сделать как можно больше очков и быть первым?";
                        GameObject.Find("Inapoi").GetComponentInChildren<Text>().text = "Назад";
                    }
                    catch (NullReferenceException e)
                    {
                        print("Skip Game");
                    }
                    sSUS = "Вверх";
                    sJOS = "Вниз";
                    sStanga = "Влево";
                    sDreapta = "Вправо";
                    
                    break;
            } 

        }

        // Update is called once per frame
        void Update()
        {
            
        }
        /// <summary>
        /// Advances the stored code and marks the choice as made: islangset 1 stops sign.Start from
        /// resetting the code from the system language. The cycle is 1 to 2, 2 to 3, 3 to 1; an
        /// unset code reads as 0 and becomes 1.
        /// </summary>
        public void change()
        {
            count = PlayerPrefs.GetInt("count");
            PlayerPrefs.SetInt("islangset", 1);
            if (count < 3)
                count++;
            else count = 1;

            Debug.Log(count);
            PlayerPrefs.SetInt("count", count);
            // LoadScene takes effect on the next frame; any lang component in the loaded scene
            // then reads the count just saved in its Start.
            SceneManager.LoadScene("game");
        }
        /// <summary>
        /// Reruns the whole Start pass first, so the word follows the stored count even if change
        /// was called after this object started; every call also rewrites all UI texts it finds.
        /// Example: count 2 and dir(3) returns "Dreapta". Numbers other than 1 to 4 return null.
        /// </summary>
        public string dir(int d)
        {
            Start();
            switch(d)
            {
                case 1:
                    return sSUS;
                case 2:
                    return sJOS;
                case 3:
                    return sDreapta;
                case 4:
                    return sStanga;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Reads the code straight from PlayerPrefs rather than the count field. Each language has
        /// its own object per direction, named from sus, jos, dreapta or stanga plus _ru, _ro or
        /// _en, and the AudioSource may sit on a child. An id outside 1 to 4 or a code outside 1 to
        /// 3 plays nothing. Example: code 2 with id 4 plays stanga_ro.
        /// </summary>
        public void sunet(int id)
        {
            if (PlayerPrefs.GetInt("count") == 3)
            {
                switch (id)
                {
                    case 1:
                        GameObject.Find("sus_ru").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 2:
                        GameObject.Find("jos_ru").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 3:
                        GameObject.Find("dreapta_ru").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 4:
                        GameObject.Find("stanga_ru").GetComponentInChildren<AudioSource>().Play();
                        break;
                }
            }
            if (PlayerPrefs.GetInt("count") == 2)
            {
                switch (id)
                {
                    case 1:
                        GameObject.Find("sus_ro").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 2:
                        GameObject.Find("jos_ro").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 3:
                        GameObject.Find("dreapta_ro").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 4:
                        GameObject.Find("stanga_ro").GetComponentInChildren<AudioSource>().Play();
                        break;
                }
            }
            if (PlayerPrefs.GetInt("count") == 1)
            {
                switch (id)
                {
                    case 1:
                        GameObject.Find("sus_en").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 2:
                        GameObject.Find("jos_en").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 3:
                        GameObject.Find("dreapta_en").GetComponentInChildren<AudioSource>().Play();
                        break;
                    case 4:
                        GameObject.Find("stanga_en").GetComponentInChildren<AudioSource>().Play();
                        break;
                }
            }

        }
        /// <summary>
        /// Public entry that reruns the localization pass for callers that cannot reach the private
        /// Start.
        /// </summary>
        public void ss()
        {
            Start();
        }
    }
}
