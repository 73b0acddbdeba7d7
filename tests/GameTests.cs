/*
 * Plays the game through Host commands and checks the scene objects, label texts and the static
 * state in GameManager_Script. Each test starts from Load, which gives the static flags, score and
 * stage the values of a new run before loading a level. OpenQuiz enters the battery trigger and
 * clicks Touch, and Type clicks the four digit buttons and then OK. The tests cover the keypad,
 * the stage codes, opening and closing the quiz, the battery trigger, the door light, the Earn
 * pause, candy scoring, the level buttons, the ranking board and the viewport geometry.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Indexed by stage minus one.
	/// </summary>
	static readonly int[][] codes =
	{
		GameManager_Script.stage1password, GameManager_Script.stage2password, GameManager_Script.stage3password,
		GameManager_Script.stage4password, GameManager_Script.stage5password, GameManager_Script.stage6password,
		GameManager_Script.stage7password,
	};

	// Loads a level from the game state that a new run has.
	static string Load(int level)
	{
		// GetFields returns the public fields; every field except the int[] arrays gets its type's
		// default, for example false or 0. The codes and passwordnum keep their contents.
		foreach (FieldInfo field in typeof(GameManager_Script).GetFields())
			if (field.FieldType != typeof(int[])) field.SetValue(null, Activator.CreateInstance(field.FieldType));
		DoorOpenNew_Script.closedoor = false;
		Time.timeScale = 1;
		return Host.Do("load " + level);
	}

	static GameObject Find(string name) => Host.Find(name);
	static string Text(string name) => Find(name).GetComponent<UILabel>().text;
	static string[] Digits() => Enumerable.Range(0, 4).Select(i => Text("Digit" + i)).ToArray();
	static bool Flags() => GameManager_Script.clickfirst || GameManager_Script.clicksecond || GameManager_Script.clickthird || GameManager_Script.clickfourth;

	static string Type(int[] code)
	{
		// The key objects are named by their digits, so each digit is clicked by name.
		foreach (int digit in code) Host.Do("click " + digit);
		return Host.Do("click OK");
	}

	static void OpenQuiz(int level)
	{
		Load(level);
		Host.Do("enter Battery");
		Host.Do("click Touch");
	}

	[Fact]
	public void KeypadFillsTheSlotsInOrderAndClearEmptiesThem()
	{
		OpenQuiz(11);
		// 0 comes last, so that no slot already holds the digit that is typed.
		for (int n = 1; n <= 10; n++)
		{
			// Digits 1 to 9 are tested first and 0 last.
			int digit = n % 10;
			// The first four presses fill the slots, and a fifth, different digit checks that a
			// full keypad takes no more. For digit 9 that fifth digit is 0.
			for (int i = 0; i < 5; i++) Host.Do("click " + (i == 4 ? (digit + 1) % 10 : digit));
			Assert.All(Digits(), text => Assert.Equal(digit.ToString(), text));
			Assert.Equal(new[] { digit, digit, digit, digit }, GameManager_Script.passwordnum);
			Host.Do("click Clear");
			Assert.All(Digits(), text => Assert.Equal("", text));
			Assert.False(Flags());
		}
	}

	[Fact]
	public void OkOpensTheExitOnlyForTheStagesOwnCode()
	{
		for (int stage = 1; stage <= 7; stage++)
		{
			OpenQuiz(10 + stage);
			int[] code = codes[stage - 1];
			// The next stage's code, with stage 7 wrapping to stage 1's, must be judged wrong.
			Assert.Contains("ResultLabel text: \"WRONG\"", Type(codes[stage % 7]));
			// A second lets the wrong result reset before the next try.
			Host.Do("wait 1");
			for (int slot = 0; slot < 4; slot++)
			{
				int[] off = (int[])code.Clone();
				// Exactly one slot is off by one, with 9 wrapping to 0.
				off[slot] = (off[slot] + 1) % 10;
				Type(off);
				Assert.Equal("WRONG", Text("ResultLabel"));
				Assert.False(Find("Exit").activeSelf || Find("ExitAlarm").activeSelf || Find("SuccessEffect") != null);
				Assert.True(Find("Battery").activeSelf);
				// After a wrong code the keypad hides at once, and the test expects it back within
				// a second with empty digits and the game running.
				Assert.False(Find("Keypad").activeSelf);
				Host.Do("wait 1");
				Assert.Equal(1, Time.timeScale);
				Assert.True(Find("Keypad").activeSelf);
				Assert.Equal(new[] { "", "", "", "" }, Digits());
				Assert.All(Enumerable.Range(0, 4), i => Assert.True(Find("Digit" + i).GetComponent<UILabel>().enabled));
				Assert.Equal("", Text("ResultLabel"));
				Assert.False(Flags());
			}
			string shown = Type(code);
			Assert.Contains("ResultLabel text: \"GOOD\"", shown);
			Assert.True(Find("Exit").activeSelf && Find("ExitAlarm").activeSelf && Find("SuccessEffect") != null);
			Assert.False(Find("Battery").activeSelf);
			// The quiz closes and the controls come back.
			Assert.False(Find("QuizMachine").activeSelf);
			// The test expects depth -1 while the quiz is closed and 3 while it is open.
			Assert.Equal(-1, Find("QuizCamera").GetComponent<Camera>().depth);
			Assert.True(Find("Joystick").activeSelf && Find("Touch").GetComponent<UIButton>().isEnabled);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void OkOnAStageWithNoCodeShowsNothing()
	{
		OpenQuiz(11);
		// A stage number with no code is set after the quiz opens, and the expected output
		// mentions the default stage.
		GameManager_Script.stageNum = 8;
		Assert.Contains("default stage", Type(codes[0]));
		Assert.Equal("", Text("ResultLabel"));
		Assert.False(Find("Exit").activeSelf);
	}

	[Fact]
	public void TouchOpensTheQuizOnlyAtTheBatteryAndExitClosesIt()
	{
		Load(11);
		// Touch away from the battery must not open the quiz.
		Host.Do("click Touch");
		Assert.False(Find("QuizMachine").activeSelf);
		Host.Do("enter Battery");
		Host.Do("click Touch");
		Assert.True(Find("QuizMachine").activeSelf);
		Assert.Equal(3, Find("QuizCamera").GetComponent<Camera>().depth);
		Assert.False(Find("Joystick").activeSelf);
		Assert.All(new[] { "Touch", "Earn", "Pause" }, name => Assert.False(Find(name).GetComponent<UIButton>().isEnabled));

		// A one-digit entry with OK is expected to leave the time scale at 0, and QuizExit must
		// bring it back to 1.
		Host.Do("click 5");
		Host.Do("click OK");
		Assert.Equal(0, Time.timeScale);
		Host.Do("click QuizExit");
		Assert.False(Find("QuizMachine").activeSelf);
		Assert.Equal(-1, Find("QuizCamera").GetComponent<Camera>().depth);
		Assert.True(Find("Joystick").activeSelf);
		Assert.All(new[] { "Touch", "Earn", "Pause" }, name => Assert.True(Find(name).GetComponent<UIButton>().isEnabled));
		Assert.Equal("", Text("Digit0"));
		Assert.False(Flags() || GameManager_Script.clickBatterySwitch || GameManager_Script.pausegame);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BatteryCountsOnlyThePlayerAndAnyLeavingClearsIt()
	{
		Load(11);
		// Any collider other than the player's; the constructor puts its object into the scene.
		Collider crate = new GameObject("Crate").AddComponent<Collider>();
		foreach (string touch in new[] { "OnTriggerEnter", "OnTriggerStay" })
		{
			Find("Battery").SendMessage(touch, crate);
			Assert.False(GameManager_Script.collbattery);
			// Set so the test can check that the player's contact clears the other two flags.
			GameManager_Script.collswitch = GameManager_Script.collwater = true;
			Find("Battery").SendMessage(touch, Find("ControllerPlayer").GetComponent<Collider>());
			Assert.True(GameManager_Script.collbattery);
			Assert.False(GameManager_Script.collswitch || GameManager_Script.collwater);
			GameManager_Script.collswitch = GameManager_Script.collwater = true;
			// Any collider leaving, even the crate, must clear all three flags.
			Find("Battery").SendMessage("OnTriggerExit", crate);
			Assert.False(GameManager_Script.collbattery || GameManager_Script.collswitch || GameManager_Script.collwater);
		}
	}

	[Fact]
	public void DoorLightShowsTheDoorStateOnceAndGreenOnAnEmptyBattery()
	{
		Color red = new Color(1, 0.1f, 0, 1), green = new Color(0, 1, 0.3f, 1);
		foreach (bool closed in new[] { true, false })
		{
			Load(11);
			// A zero colour, so the test sees that the light sets its colour again.
			Find("DoorLight").GetComponent<Renderer>().material.color = new Color();
			DoorOpenNew_Script.closedoor = closed;
			GameManager_Script.clickSwitch2 = true;
			string shown = Host.Do("wait 1");
			Assert.Equal(closed ? red : green, Find("DoorLight").GetComponent<Renderer>().material.color);
			// The door sound must play once over the ten frames.
			Assert.Single(Regex.Matches(shown, "AudioSource plays door"));
		}
		// After the open-door pass, the door is closed and changelight is cleared, and then the
		// battery slider goes to 0. The light must still turn green.
		DoorOpenNew_Script.closedoor = true;
		DoorLight_Script.changelight = false;
		Host.Do("wait 0.1");
		Host.Do("slider BatterySlider 0");
		Assert.Equal(green, Find("DoorLight").GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void EarnPausesAndItsExitResumes()
	{
		Load(11);
		Host.Do("click Earn");
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameManager_Script.pausegame && Find("EarnExit").activeSelf);
		Assert.False(Find("Joystick").GetComponent<CNJoystick>().enabled);
		Assert.False(Find("Pause").GetComponent<UIButton>().isEnabled || Find("Touch").GetComponent<UIButton>().isEnabled);
		Host.Do("click EarnExit");
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameManager_Script.pausegame || Find("EarnExit").activeSelf);
		Assert.True(Find("Joystick").GetComponent<CNJoystick>().enabled);
		Assert.True(Find("Pause").GetComponent<UIButton>().isEnabled && Find("Touch").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void CandiesScoreTheirValueAndANewOneComesThirtySecondsLater()
	{
		Load(31);
		bool small = false, big = false;
		// At most 40 picks, until both kinds of candy have appeared; Random is seeded with 0, so
		// the sequence is the same each run.
		for (int picked = 0; picked < 40 && !(small && big); picked++)
		{
			GameObject candy = Find("SmallCandy") ?? Find("BigCandy");
			bool isBig = candy.name.StartsWith("Big");
			int before = GameManager_Script.Score;
			Assert.Contains("AudioSource plays candy", Host.Do("enter " + candy.name));
			Assert.Equal(before + (isBig ? 50 : 10), GameManager_Script.Score);
			Assert.Equal(GameManager_Script.Score.ToString(), Text("ScoreLabel"));
			// After 29.5 seconds the picked candy is gone and no new one exists yet; a second
			// later the next one has spawned.
			Host.Do("wait 29.5");
			Assert.DoesNotContain(candy, Engine.objects);
			Assert.Null(Find("SmallCandy") ?? Find("BigCandy"));
			Host.Do("wait 1");
			small |= !isBig;
			big |= isBig;
		}
		Assert.True(small && big);
	}

	[Fact]
	public void LevelButtonsLoadTheirLevels()
	{
		Load(1);
		Host.Do("click CandyStart");
		Assert.NotNull(Find("CandySpawner"));
		Host.Do("click Home");
		Assert.NotNull(Find("CandyStart"));
		Assert.Null(Find("CandySpawner"));
	}

	[Fact]
	public void RankingReportsTheScoreAndTheButtonsShowTheBoard()
	{
		Load(1);
		// The score is set before level 40 loads, so the ranking reports it. The board's best
		// score lives in a static instance and carries over into the later home level.
		GameManager_Script.Score = 4321;
		Host.Do("load 40");
		Assert.Contains("Leaderboard LEADERBOARD_ID: best 4321", Host.Do("click ShowRanking"));
		Host.Do("load 1");
		Assert.Contains("Leaderboard LEADERBOARD_ID: best 4321", Host.Do("click Ranking"));
	}

	[Fact]
	public void ViewportFitsTheCameraBetweenItsAnchors()
	{
		Load(11);
		Camera camera = Find("ViewportCamera").GetComponent<Camera>();
		// The anchors' screen points over 400 by 800 give x 100/400 = 0.25, y 200/800 = 0.25,
		// width 200/400 = 0.5 and height 300/800 = 0.375.
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.375f), camera.rect);
		Assert.Equal(0.375f, camera.orthographicSize);
	}
}
