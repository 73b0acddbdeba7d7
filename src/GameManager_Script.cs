using UnityEngine;

public class GameManager_Script : MonoBehaviour {

	// The shared game state that the scripts read and write.
	public static bool collbattery, collswitch, collwater;
	public static bool clickBatterySwitch, clickSwitch2;
	public static bool pausegame, iscorrect;
	public static bool clickfirst, clicksecond, clickthird, clickfourth;

	public static int Score;
	// The stage being played; each stage scene sets it.
	public static int stageNum;

	// The digits typed on the quiz keypad, slots 0 to 3.
	public static int[] passwordnum = new int[4];

	// One four-digit code a stage.
	public static int[] stage1password = { 1, 9, 8, 4 };
	public static int[] stage2password = { 2, 0, 4, 7 };
	public static int[] stage3password = { 3, 5, 1, 6 };
	public static int[] stage4password = { 4, 2, 9, 0 };
	public static int[] stage5password = { 5, 8, 3, 1 };
	public static int[] stage6password = { 6, 7, 0, 2 };
	public static int[] stage7password = { 7, 3, 6, 5 };
}
