using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainGameController : MonoBehaviour {

	public Piano myPiano;
	public Timer myTimer;
	public List<GameObject> questionNotes;
	public List<GameObject> hearts;
	public Text txtScore;
	public Text txtFunny;
	public GameObject lose;
	public Text txtName;

	//limited notes of level 1
	private const int NUMBER_NOTE_FIRST_LEVEL = 2;
	private const int NUMBER_HEART_START = 3;
	private const int QUESTIONS_TO_NEWLEVEL_COUNT = 10;

	private int Score;
	//current level
	private int Level;
	//Number of Hearts
	private int Heart ;

	//number of Notes in 1 question
	private int NumberNoteOfLevel ;

	//List Notes store in question
	private List<int> question;

	//count num of question
	private int questioncount;
	//List notes string store in correctAnswer
	private List<int> correctAnswer ;

	//current question index
	private int currentQuestionIndex;
	
	void Start () {


		//CreatGame
		CreateGame ();
		GetNewQuestion ();

		Screen.orientation = ScreenOrientation.Landscape;
		StartApp.StartAppWrapper.removeBanner ();

	}


	/// <summary>
	/// i is a note index 0–11; answers must be given in question order, matched against the note at
	/// currentQuestionIndex.
	/// </summary>
	public void Answer(int i){
		// With no heart left the game is lost; answers no longer count.
		if (Heart <= 0) {
			return;
		}
		//Determine answer is corrext or not
		if (i == question[currentQuestionIndex]) {
			RenderFunnyText(5);
			Score++;
			txtScore.text = Score.ToString ();
			Debug.Log ("Score: " +Score);
			// Must run before currentQuestionIndex is advanced, since it reveals the slot at the
			// current index.
			ShowCorrectAnswer();
			correctAnswer.Add(i);
			currentQuestionIndex ++;
			//check completed question
			if (correctAnswer.Count == NumberNoteOfLevel) {

				//Stratcour for wait 0.25s  then running get New question
				StartCoroutine(NextQuestion());
				// After the last note the timer restarts and the index resets; the next question
				// appears 0.25s later.
				myTimer.StartTimer();
				//Clear correct answer list
				correctAnswer.Clear();
				currentQuestionIndex = 0;
			}
		} else {
			Heart --;
			// With three hearts, remaining 2, 1, 0 map to messages -1, -2, -3.
			RenderFunnyText(Heart - NUMBER_HEART_START);
			if(Heart <= 0)
			{
				StartCoroutine(LoseGame());
			}
			FallHeart();
			Debug.Log("Heart: " + Heart);
		}
	
	}


	IEnumerator NextQuestion()
	{
		yield return new WaitForSeconds(0.25f);
		//wait for 0.25s
		GetNewQuestion();
	}

	IEnumerator LoseGame()
	{
		Global.score = Score;
		lose.SetActive(true);
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("EndGame");
	}

	void ShowCorrectAnswer()
	{
		Text lastNote = questionNotes[currentQuestionIndex].transform.GetChild(0).GetComponent<Text>();
		lastNote.text = FindNoteFromIndex(question[currentQuestionIndex]);
	}

	void FallHeart()
	{
		// Runs after Heart is decremented: first miss (Heart 2) gives index 0, last miss (Heart 0)
		// gives index 2.
		int index = NUMBER_HEART_START - (Heart + 1);
		UITransition.PopOut(hearts[index].transform);
	}


	public void GetNewQuestion()
	{
		RecoverHeart();
		questioncount++;
		// The count is raised first, so the level goes up on the 10th, 20th, … question.
		if (questioncount > 0 && questioncount % QUESTIONS_TO_NEWLEVEL_COUNT == 0) {
			LevelUp();
		}
		question = new List<int>();
		//Get random notes for question
		for(int i=0; i<NumberNoteOfLevel;i++)
		{
			// The int overload excludes the upper bound, giving 0–11, the range FindNoteFromIndex
			// names.
			var randIndex = UnityEngine.Random.Range(0, 12);
			Debug.Log(FindNoteFromIndex(randIndex));
			question.Add(randIndex);
		}
		//Set ? to all nodetextbox
		HideAllQuestionText();
		ShowQuestion();

	
	}

	void RecoverHeart()
	{
		for (int i=0; i < hearts.Count; i++) {
			// Every new question refills hearts to three, so misses only count within one
			// question.
			Heart = NUMBER_HEART_START;
			UITransition.PopInAndZoom(hearts[i].transform);
		}
	}

	void LevelUp()
	{
		// Notes per question start at 2 and stop at 7; questionNotes needs at least that many
		// slots.
		if (NumberNoteOfLevel < 7) {
			NumberNoteOfLevel ++;
		}
		Level ++;
		// Level 2 maps to message 0, level 6 and above to message 4.
		RenderFunnyText (Mathf.Min (Level - 2, 4));
	}

	void HideAllQuestionText()
	{
		for (int i=0; i<question.Count;i++) {
			Text questionText = questionNotes[i].transform.GetChild(0).GetComponent<Text>();
			questionText.text = "?";
		}
	}

	void ShowQuestion()
	{
		//Animate pop in and Play sound
		//At first, hide all note objects
		for (int i=0; i<questionNotes.Count;i++) {
		
			// All slots are hidden; PopInAndPlay then shows only the first NumberNoteOfLevel, one
			// every 0.5s.
			questionNotes[i].SetActive(false);
		}
		//popin and play note
		StartCoroutine (PopInAndPlay());
	}

	IEnumerator PopInAndPlay()
	{
		for (int i=0; i<NumberNoteOfLevel;i++) {

			yield return new WaitForSeconds(.5f);
			//Pop in scale effect then play sound
			UITransition.PopIn(questionNotes[i].transform);
			myPiano.PlaySounds(question[i]);
		}
		yield return new WaitForSeconds(.5f);
	}




	//CreatGame function
	public void CreateGame()
	{
		txtName.text = Global.UserName;
		//Fix score = 0
		Score = 0;
		//Init level equals 1
		Level = 1;
		//questioncount = 0
		questioncount = 0;
		//Current question index = 0;
		currentQuestionIndex = 0;

		NumberNoteOfLevel = NUMBER_NOTE_FIRST_LEVEL;
		//Init 3 Heart
		Heart = NUMBER_HEART_START;

		//Init correct answers array
		correctAnswer = new List<int>();
		//Finds Heart place
		heartPositions = new List<Vector3>();
		for (int i=0;i<hearts.Count;i++) {
			heartPositions.Add(hearts[i].transform.position);
		}
	}

	private List<Vector3> heartPositions;
	//Create function FindNoteFromIndex
	public string FindNoteFromIndex(int idx)
	{
		//Find notes equals with index
		switch (idx) {
		case 0: return "C";
		case 1: return "C#";
		case 2: return "D";
		case 3: return "D#";
		case 4: return "E";
		case 5: return "F";
		case 6: return "F#";
		case 7: return "G";
		case 8: return "G#";
		case 9: return "A";
		case 10: return "Bb";
		case 11: return "B";
		default: return "not found";
		}

	}

	public void RePlay()
	{
		// Replays the current notes without the pop-in animation.
		StartCoroutine (PlayQuestion ());
	}

	IEnumerator PlayQuestion()
	{
		//Play the sounds of the question again
		for (int i = 0; i < NumberNoteOfLevel; i++) {
			yield return new WaitForSeconds(.5f);
			myPiano.PlaySounds(question[i]);
		}
	}

	//Create fucntion FindFunnyText
	public string FindFunnyText(int index)
	{
		//Find text funny equals with index
		switch (index) {
		case 0: return "You are a talent!";
		case 1: return "Great! You are very good at music!";
		case 2: return "Like an musician!";
		case 3: return "NO ONE BETTER THAN YOU!";
		case 4: return "Mozart Idol!";
		case 5: return "WELCOME "+Global.UserName+"! REPEAT WITH PIANO";
		case -1: return "You can do It! Try more!";
		case -2: return "Try your best!";
		case -3: return "Ohhhs! See you later";
		default: return "not found";
		}
		
	}

	public void RenderFunnyText(int index)
	{
		txtFunny.text = FindFunnyText (index);
		UITransition.PopIn (txtFunny.transform);
	}

	void Update()
	{
		//If time is 0,game is stoped
		if (myTimer.currentState == Timer.TimerState.Stop) {
			// A stopped timer ends the game once; pausing it keeps the next frames from losing again.
			StartCoroutine(LoseGame());
			myTimer.currentState = Timer.TimerState.Pause;
		}
	}
}
