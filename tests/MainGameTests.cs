/*
 * Plays the main scene with the name Ann, reads the current question through Play.Question, and
 * answers with the Answer command, which Click routes to the scene script's public Answer method.
 * A new question arrives only after 0.25 s of frames, so tests run that time between questions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainGameTests : Play {

	public MainGameTests() {
		Global.UserName = "Ann";
		Load("MainGame");
	}

	static void Answer(int note) {
		Program.Execute("Answer " + note);
	}

	static int WrongFor(int note) {
		// (note + 1) % 12 never equals note, so it is always a wrong answer; 11 wraps to 0.
		return (note + 1) % 12;
	}

	static string Plays(List<int> notes) {
		// The piano's AudioSource prints "Piano plays" and the clip name for each note, so this
		// string checks that every note was played in order.
		return string.Concat(notes.Select(note => "Piano plays " + note + "\n").ToArray());
	}

	[Fact]
	public void RightNotesInOrderScoreRevealAndBringANewQuestion() {
		Assert.False(Object("slot1").activeSelf);
		Engine.Run(1f);
		List<int> question = Question();
		Assert.True(Object("slot2").activeSelf);
		Assert.Contains(Plays(question), output.ToString());
		Answer(question[0]);
		Assert.Equal("1", Text("txtScore"));
		Assert.Equal(Find<MainGameController>().FindNoteFromIndex(question[0]), Text("note1"));
		Assert.Equal("WELCOME Ann! REPEAT WITH PIANO", Text("txtFunny"));
		Answer(question[1]);
		Assert.Equal("2", Text("txtScore"));
		Assert.Equal("10", Text("txtTimer"));
		// Still the same list, because the next question waits for more frames to run.
		Assert.Same(question, Question());
		Engine.Run(0.25f);
		Assert.NotSame(question, Question());
		Assert.Equal("?", Text("note1"));
	}

	[Fact]
	public void AWrongNoteAfterARightOneCostsAHeartWhichTheNextQuestionRefills() {
		List<int> question = Question();
		Answer(question[0]);
		Answer(WrongFor(question[1]));
		Assert.False(Object("heart1").activeSelf);
		Assert.Equal("You can do It! Try more!", Text("txtFunny"));
		Answer(question[1]);
		Assert.Equal("2", Text("txtScore"));
		Engine.Run(0.25f);
		Assert.NotSame(question, Question());
		Assert.True(Object("heart1").activeSelf);
	}

	[Fact]
	public void TheTenthQuestionLevelsUp() {
		for (int count = 1; count < 10; count++) {
			// Nine two-note questions are answered here; the tenth is expected to have three
			// notes.
			Assert.Equal(2, Question().Count);
			foreach (int note in Question())
				Answer(note);
			Engine.Run(0.25f);
		}
		Assert.Equal(3, Question().Count);
		Assert.Equal("You are a talent!", Text("txtFunny"));
	}

	[Fact]
	public void LosingEveryHeartEndsTheGameWithItsScore() {
		List<int> question = Question();
		Answer(question[0]);
		for (int miss = 0; miss < 3; miss++)
			Answer(WrongFor(question[1]));
		Assert.Equal("Ohhhs! See you later", Text("txtFunny"));
		Assert.True(Object("lose").activeSelf);
		Assert.Equal(1, Global.score);
		Engine.Run(2f);
		Assert.Equal("EndGame", Engine.loadedLevelName);
	}

	[Fact]
	public void TheCountdownLosesTheGameAtZero() {
		// Starting from InitSecond 10, the timer shows 9 after 1.1 s, and 9.2 s more takes it past
		// zero.
		Engine.Run(1.1f);
		Assert.Equal("9", Text("txtTimer"));
		Engine.Run(9.2f);
		Assert.True(Object("lose").activeSelf);
		Engine.Run(2f);
		Assert.Equal("EndGame", Engine.loadedLevelName);
	}

	[Fact]
	public void RePlayPlaysTheQuestionAgain() {
		Engine.Run(1.1f);
		// Cleared so that only the notes played after RePlay are matched.
		output.GetStringBuilder().Clear();
		Program.Execute("RePlay");
		Engine.Run(1f);
		Assert.Contains(Plays(Question()), output.ToString());
	}
}
