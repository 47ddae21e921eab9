/*
 * Runs one round of a tilt game. A countdown coroutine shows sec, then gamestart picks a random
 * direction from 1 to 4, shows its text, plays its sound through limba.lang, and resets the
 * timebar. Update slides the timebar left each frame, and once it passes a fixed x it checks
 * device acceleration against the current direction. A match adds a point and starts the next
 * direction with a faster bar. A miss calls end, which shows the ending canvas, saves the best
 * score, may show an ad, and reports achievements and the leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;


public class started : MonoBehaviour
{ 
	private int reclama;

	static void main ()
	{
		limba.lang l = new limba.lang ();
		
	}
	public int sec;
	public Text num,score,record;
	public GameObject timebar;
	public Text endscore;
	public AudioSource start,SUS,JOS,STANGA,DREAPTA,end_sound; 
	public Canvas ending;
	string sSUS;
	/// <summary>
	/// poz is the current direction, 1 to 4, or 0 before the first one; temp keeps the previous
	/// value so rnd can avoid repeating it.
	/// </summary>
	int poz=0, temp;bool inceput=false;int scor=0;
	/// <summary>
	/// Grows by 0.075 on each gamestart, which changes both how fast the bar moves and where
	/// resettime places it.
	/// </summary>
	public float timebar_speed=3f;
	void Start()
	{
		// Persisted across rounds; PlayerPrefs returns 0 when the key is absent.
		reclama = PlayerPrefs.GetInt("reclama");
		ending.gameObject.SetActive (false);
		StartCoroutine(numarare());
	}

	void Update()
	{
		if(inceput){
			timebar.transform.Translate(Vector3.left*(Time.deltaTime)*timebar_speed);
			// The tilt is judged only at the moment the bar crosses -7.7. Direction 1 needs y
			// below -0.8, 2 needs y above 0.8, 3 needs x above 0.8, and 4 needs x below -0.8.
			if(timebar.transform.position.x<-7.7f){
				switch(poz){
				case 1:
					
					if (Input.acceleration.y < -0.8f) {
						StartCoroutine(incscor());
						gamestart();
					} else {end();}
					break;
				case 2:
					
					if (Input.acceleration.y > 0.8f) {
						StartCoroutine(incscor());
						gamestart();
					} else {end();}
					break;
				case 3:
					
					if (Input.acceleration.x > 0.8f) {
						StartCoroutine(incscor());
						gamestart();
					} else {end();}
					break;
				case 4:
					
					if (Input.acceleration.x < -0.8f) {
						StartCoroutine(incscor());
						gamestart();
					} else {end();}
					break;
				}
			}

		}
		score.text=scor.ToString();

	}


	void gamestart(){
		limba.lang lg = new limba.lang();
		
		// Raised before resettime so the new start uses the new speed, for example 3 to 3.075
		// gives x = -1.3 + 0.15375 = -1.14625.
		timebar_speed+=0.075f;
		resettime ();
		rnd ();
		switch(poz){
		case 1:
			lg.sunet(1);
			num.text= lg.dir(1);break;
		case 2:
			lg.sunet(2);
			num.text= lg.dir(2);break;
		case 3:
			lg.sunet(3);
			num.text= lg.dir(3);break;
		case 4:
			lg.sunet(4);
			num.text=lg.dir(4);break;
		}
	}

	void end(){
		// For example, a counter of 5 becomes 6, and since 6 % 3 == 0 an ad is shown if one is
		// ready.
		reclama++;
		if(reclama%3==0&&Advertisement.IsReady()){
			Advertisement.Show();
		}
		PlayerPrefs.SetInt("reclama",reclama);
		limba.lang lg = new limba.lang();
		lg.ss ();
		Handheld.Vibrate();
		
		end_sound.Play();
		endscore.text = scor.ToString ();
		// Clearing the flag stops Update from moving the bar and checking tilt, so end runs once
		// per round.
		inceput = false;
		ending.gameObject.SetActive(true);
		ending.planeDistance = 5;

		if (scor > PlayerPrefs.GetInt ("scor")) {
			PlayerPrefs.SetInt("scor",scor);

		}
		// Appends to whatever text the record label already holds.
		record.text = record.text + PlayerPrefs.GetInt("scor");

		// Called after the best score is saved, so the leaderboard receives the updated value.
		realizare();
	}

	void resettime(){
		
		timebar.transform.position = new Vector3(-1.3f+timebar_speed/20,-4.34f,9.06f);
		Debug.Log("xpos"+((-1.3f+timebar_speed/20).ToString()));
	}

	void rnd(){
		temp = poz;
		// The integer Range excludes its upper bound, giving 1 to 4, and it recurses until the
		// result differs from the previous direction.
		poz = UnityEngine.Random.Range (1, 5);
		if (poz == temp)
			rnd ();
	}

	IEnumerator incscor(){
		// Runs when the coroutine starts, before the first yield, so the score rises in the same
		// frame.
		scor++;
		yield return null;
	}
	
	IEnumerator numarare()
	{
		this.start.Play();
		// With sec = 3 this shows 3, 2 and 1, each for 0.9 seconds.
		while (sec > 0) 
		{
			num.text = sec.ToString();
			yield return new WaitForSeconds(0.9f);
			sec--;
		}

		num.text = "Start";
		yield return new WaitForSeconds(1f);
		gamestart ();
		// Set after gamestart so a direction exists before Update starts checking.
		inceput = true;
		yield return null;
		
	}

	public void replay(string name) 
	{
		SceneManager.LoadScene(name);
	}

	void realizare()
	{if(scor>=10){
			Social.ReportProgress(GPGSIds.achievement_first_10, 100.0, (success)=> {});}
		if(scor>=20){
			Social.ReportProgress(GPGSIds.achievement_first_20, 100.0, (success)=> {});}
		if(scor>=30){
			Social.ReportProgress(GPGSIds.achievement_first_30_, 100.0, (success)=> {});}
		if(scor>=40){
			Social.ReportProgress(GPGSIds.achievement_first_40_, 100.0, (success)=> {});}
		if(scor>=50){
			Social.ReportProgress(GPGSIds.achievement_first_50_, 100.0, (success)=> {});}
		if(scor>=60){
			Social.ReportProgress(GPGSIds.achievement_first_60_, 100.0, (success)=> {});}
		if(scor>=70){
			Social.ReportProgress(GPGSIds.achievement_first_70_, 100.0, (success)=> {});}
		if(scor>=100){
			Social.ReportProgress(GPGSIds.achievement_first_100_, 100.0, (success)=> {});}
		
		// Reports the stored best score, not this round's score.
		Social.ReportScore(PlayerPrefs.GetInt("scor"),GPGSIds.leaderboard_records,(success)=>{});
	}

}
