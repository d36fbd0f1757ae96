/*
 * Holds the game's level table as fixed-width strings and turns them into pieces on the board, and
 * can turn the board back into the same cell format. Awake fills the table, reads the saved level
 * from PlayerPrefs and finds the GameController and AdversityController objects by name, so it
 * must run before loadLevel or readLevel. loadLevel slices a level string into four-character
 * cells, instantiates a prefab for each non-void cell, rotates it and seats it on the matching
 * base piece. It then optionally resets the level timer from the string's trailing time field and
 * refreshes adversities. readLevel walks the same base pieces and rebuilds the cell codes from the
 * prefab name, rotation and sealed flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level : MonoBehaviour
{
	/*==============================================
	Reminders for populating Levels[]:
	a) 2 numbers: index to represent sprites 
		or
	   4 hyphens for void cell
	b) 1 for direction (n-north, s-south, etc)
	c) 1 number for sealer or
	   1 hyphens for void
	d) Sequence of lines bellow, each has
	   25 cell map plus total available seconds 
	===============================================*/

	public const int MAX_LEVELS = 129;
	/// <summary>
	/// Fallback timer value, used whenever the four time characters after the cell map cannot be
	/// read or parsed as a float.
	/// </summary>
	public const float DEFAULT_TIME = 60f;

	/// <summary>
	/// Supplies basePieces, indexed the same way as the cells of a level string, so cell i is
	/// seated on basePieces[i].
	/// </summary>
	public Board board;
	/// <summary>
	/// Prefabs indexed by the two-digit cell code, "00" to "05". readLevel identifies pieces by
	/// these prefabs' names, so array order must match the codes used in levels.
	/// </summary>
	public GameObject[] pieces;
	/// <summary>
	/// Looked up by object name in Awake and used at the end of every loadLevel.
	/// </summary>
	private AdversityController adversityController;
	public static int totalLevels;
	/// <summary>
	/// When set, the next loadLevel resets the timer even if resetLevelTime is false, and then
	/// clears this flag.
	/// </summary>
	public static bool developerLevelTrich;
	/// <summary>
	/// Read from the "DZPLevel" PlayerPrefs key in Awake; Unity returns 0 when the key has never
	/// been saved.
	/// </summary>
	public static int levelSaved;
	public static int temporaryLevel;
	/// <summary>
	/// Public backing field: writing it directly skips both the clamping and the font size update
	/// done by CurrentIndexLevel.
	/// </summary>
	public static int currentIndexLevel;
	/// <summary>
	/// Clamps to 0..totalLevels-1: with 129 levels, -3 becomes 0 and 200 becomes 128. totalLevels
	/// is 0 until Awake sets it, and then any non-negative value lands in the second branch and
	/// becomes -1, so this setter depends on Awake having run.
	/// </summary>
	public static int CurrentIndexLevel
	{
		get { return currentIndexLevel; }
		set
		{
			if(value < 0)
				currentIndexLevel = 0;
			else if(value >= totalLevels)
				currentIndexLevel = (totalLevels - 1);
			else currentIndexLevel = value;

			// Three-digit indices (100 and up) get the smaller font, presumably so they fit where
			// two-digit ones use 32.
			GameReference.levelText.fontSize = currentIndexLevel <= 99 ? 32 : 28; 
		}
	}

	#region Levels
	/// <summary>
	/// Each entry holds 25 cells of four characters, 100 characters in all, followed by a
	/// four-digit time in seconds at offset 100.
	/// </summary>
	public string[] levels;

	/// <summary>
	/// Runs before loadLevel can be called, because loadLevel needs levels, adversityController and
	/// GameReference.gameController, all assigned here.
	/// </summary>
	void Awake()
	{
		// Sized by MAX_LEVELS, so the assignments below must stop at index MAX_LEVELS - 1.
		levels = new string[MAX_LEVELS];
		levelSaved = PlayerPrefs.GetInt("DZPLevel");
		GameReference.gameController = GameObject.Find("GameController").GetComponent<GameController>();
		adversityController = GameObject.Find("AdversityController").GetComponent<AdversityController>();

		// Worked example: the first cell "02w1" means prefab 2, rotated 180 degrees, sealed;
		// "----" is an empty cell; the final "0020" gives 20 seconds.
		levels[0] = "02w102e100w002e102s1--------03s1----------------03s1----------------03n1--------02w102s101w002w102w10020";
		levels[1] = "02e102e102e102e102e102e103e002e100s002e102e1--------01n002e102e102e102e102e102e102e102e102e102e102e10020";
		levels[2] = "02w102e100s002e102s1--------03s0----------------03w1----------------03n0--------02w102s101n002w102w10020";
		levels[3] = "02w102e1----02e102s102e102s101s002n102n102w102s103n002s102w102s102e102w102s102n102w102s100s002w102w10020";
		levels[4] = "01s002e102w102e102s102s102s103s002n102n102n002e0----02e002w002s102e103s002s102e102w102s102w102w100n00025";
		levels[5] = "02e102s102w102n102s102w1----02e100s002w102e1----01e004e002e102s1----02e1----02s102n102w102w102s102w10010";
		levels[6] = "02e102s102w102n102s102w1----02e104n002w102e1------------02e102s101w002s100s002s102n102w102w102s102w10010";
		levels[7] = "02e102s102w102n102s102w1----01e003e002w102e1----02e100s002e102s1----04n004w002s102n102w102w102s102w10025";
		levels[8] = "00s002s102w102n102s104n003e103w0----02w102w102s102e1----02e102s101e003w004w102s102n102w102w102s102w10025";
		levels[9] = "02e102s102w102n102s100e003e103w104s0----------------04n004s001e003e1--------04w002n102w102w102s102w10025";
		levels[10] = "02e102s102w101s002s100e003e003w003e104s002w102s102e102w103n1--------04n003e004w0----02w102w102s102w10030";
		levels[11] = "02e102s102w102n102s100e0----03w103e004s001e0----03e103e004w0----02w102w1----04w002n102w102w102s102w10030";
		levels[12] = "02n104e003w004s002s101e004w002s102w1------------02n103n0----02s1----02w103s002s102n1----00e004w002w10035";
		levels[13] = "02e102e1----02e102e102e100e003e001w002e1----04e004s003e004w002e104n004w0----02e102e102e1----02e102e10030";
		levels[14] = "----02s102w102n102s102e102w102e101e004w002w102s102e102w104e002s104e103e004s004n002n100n003e004w002w10030";
		levels[15] = "--------02e104e000w002e104e004s003s002e1----04n104w003s1----02e1--------03s002e1--------02e104n001w00035";
		levels[16] = "01s004e103w103e104s1----03s104e004s103n1----03n103s003s103s1----04n104w004n003n1----------------00n00035";
		levels[17] = "02e0------------02e002e104e003e004s002e102e003s102e003s102e002e104n003e004w002e100w004e003e104s001e00040";
		levels[18] = "00e104s0----------------04n003e003w004s004e003e103w003e104w004n0----03w104s0----------------04n001w00040";
		levels[19] = "04e004s0----04e004s004n004w001n104n004w003w003e003e103e003e0--------00s1----------------------------0040";
		levels[20] = "04e101s002n1----02e100e005e1----02n104s002e1----02e1----02e1----02w1----02s1----02n104n002s1----02n10020";
		levels[21] = "--------03s0----------------03s1--------00e003e105e103e101w004s0----03s1--------04n004s003s0--------0035";
		levels[22] = "02s102n102w102s102e102w1----04e103e004s002e100e005e103w001w002s1----04n103e004w002e102s102w102n102e10020";
		levels[23] = "02s1--------04n002e102s1----04e103w004w002s100e005e101w0----02e1----04n103w004s002e1--------04e002e10040";
		levels[24] = "02e100e003w003w001w003w005e103e003e003e0--------02s1--------04e004s0----03w1----04n004w0--------02w10040";
		levels[25] = "02e1----03s004e004s103w005e104w003s003s003e004w002s103n003n004e004s0----03s000n004n004w0----01n002w10060";
		levels[26] = "04e003w004s102w102w103n004e005e103e104s1----04n004w0----00n104n0----03w101w1--------------------02w10030";
		levels[27] = "----00s1----------------04e004s0------------04n005e103w001w0--------03s004e104s0--------04n004w004n00030";
		levels[28] = "02s1------------02e1--------01e1--------04e000w104e004s0----04n003e005e004w0----04s0----04n004s002s10035";
		levels[29] = "04e103w103e103w104s103s004e003e0----01n104n005e103e0--------04e004w0----00e004s004n103e103w103e104w10045";
		levels[30] = "02w004e105e0----02s002w104n104s001w102s102s104e104w000w102w102s104n105e0----02s102s002n102w102e102w00025";
		levels[31] = "--------04e000w0----04e005e104w0----01s004n004s0----04e004w0----04n004s005s1------------04n004w0----0040";
		levels[32] = "02e104s0----04e002e102e104w0----04n002s102s100n103s101s102s102w104e005s004s002n102w104n005e004w002s10040";
		levels[33] = "02e1------------02s104e004s0----04e0----04n005e003e105s004w0----01n0----00n0----02n1------------02s10040";
		levels[34] = "02e102e1--------02s102n1----04e004s0--------04e005e005s004s002e101n100n004n0----02n1------------02s10030";
		levels[35] = "04e103w004s004e004s1----04e005e004w003s1----04n005e004s003n1----01e004w000n003s104n103e103e103w104w10055";
		levels[36] = "04w0------------04n0----04e005e101w0--------04n005e104s0--------00e005e104w0----04s0------------04e00055";
		levels[37] = "02e102s104e004s004n002s104e005e104w0----04e005e005e001w0----04n004w000n0----02w104s0--------02n102s10050";
		levels[38] = "02s104e004s0------------04n005e1--------04e004s001s004e004s004n005e103s005e103w000e004w004n004w002s10050";
		levels[39] = "02e1----00s0----02e005e004e0----04s105e0----04n1----04w0------------05e0--------04s0----01n0----02s10035";
		levels[40] = "04e003e003e003e004s003s0----00s0----03s003s0------------03s003s0----01n0----03s004n003e003e003e004w00015";
		levels[41] = "04e103e003e003e004s104n002e104s002s103n001s0----03n0----03s003s002w100n002n103n004n103e003e003e004w10030";
		levels[42] = "04e103e003w005e004s103n002e1----02s101n003s0----04e003w004s003s002w103s002n100n004n103e004w004e002e10060";
		levels[43] = "----04e004s002e101s0----04n004w002w100n004e004s004e004s0----04n004w004n004w0----04n003w003e004w0----0075";
		levels[44] = "--------00s0----04n004e004s001s004e004s004n104s103s104e104w104e004s0----04e004s004n003e003e103e004w00060";
		levels[45] = "02s102w102n102s102e102e102s102w102n102s102w1----04e003e000w004e003e003e004e104s004n003e003e004w001n00035";
		levels[46] = "04e003e004s1--------03s004e005e104s0----03s004n004w003s0----04w003s002s103n0----02n100n0----01n002e10045";
		levels[47] = "02s104e103w103e104s104e105s103w003w004w003n103s005e1----01s003s103n0--------03s004n104w000e003e004w00065";
		levels[48] = "02s104s003s0--------04n005s104w0--------03e004w005e105e1--------04e005e100w001s0----04n003w003e004w00065";
		levels[49] = "----01s002s104e004s0----05e103e104n004w0----03s105e003n104n0----05e103w104e004s0----00n002e104n004w00065";
		levels[50] = "----04e004s004e104s1----04n005e004w001n104e104s103s0--------03s104n004w0----05e000n1------------05e00060";
		levels[51] = "00e103w003w003e101w102e104e004s0--------04e104s004w004e102e004n105e003w005e104w102e104n003w004w0----0070";
		levels[52] = "03s002e104e104s103n0----04e105e004w0----04e005e004w001e004s003s103n0----00e004w004n104w102s102e1----0070";
		levels[53] = "02s101e004s004e104s1----04e005w005s104w102w100n003s005e104s1----04e005e004n104w102e104n004w003e1----0065";
		levels[54] = "04e103w103w004s004e004n100w104e005s104w0--------04n005e1----01s004e004s004n104w104n104w004n0--------0055";
		levels[55] = "04e003w003w003w104s003s004e005e104s000n004n005e105s105e104s001n004n004w004n004w002e1----------------0060";
		levels[56] = "04e003w004s004e004s004n005e105s105s104w004e005e104w003s0----00n004n003e005e1----02e1--------01n0----0060";
		levels[57] = "04e004s002e004e004s004n005e103e005e104w0----03s0----00n002e003e005s101w0--------03w004w002e002e002e00060";
		levels[58] = "04e004s004e004s0----04n005e005e105e000w0----04n005e1------------04e005e005e001w0----04n104w0--------0075";
		levels[59] = "------------04e004s104e003e003e005e004w104n103e004s003s0------------01n004n004s000e002e103e003e004w00075";
		levels[60] = "02s102w102n102e102s1--------------------00w1----03e0----01w0--------------------02w102s102n102s102e10015";
		levels[61] = "02s102w102e102w102n100e102e1------------02s102n104e003e003w002e101s003n0--------02n103s003s0--------0030";
		levels[62] = "----02w1----02w101s1--------03w103e104w002e102s1----02e102s1----04e0----02w1----02n100n102e102n102s10020";
		levels[63] = "--------04e103e104s000s1----03s104e104w003s104e104w104n104s002e103s104e103w104w004n104w104n103w101w00020";
		levels[64] = "02e100s102s102e102w102e104e103e104s102e102e103s1----03s102e102e104n103e104w102e102e102s102s101n002s10020";
		levels[65] = "02s102e102w102s102w1------------------------00e102e101w0------------------------02w102s102w102w102s10010";
		levels[66] = "02e1----02e1----02s104e103e001w002e102e1----03w003w000w002w102e1--------02e102e102e1----02w1----02s10025";
		levels[67] = "02e104s103e103w103e102s100n103s103n103s1--------04n001n004w0----------------------------------------0030";
		levels[68] = "02s1----04e002n104s002e102e103s002e103n0--------03s0----02n102e102n103s003s103s102e100e104w001e004w00045";
		levels[69] = "02e104e104e104e100w103e004s0----------------03s1----03n1----02w103n003s1----02s101e004w0------------0030";
		levels[70] = "02n1----00s0----------------03e1----02e102e1----03e1----------------03w1----02s102w1----01n0--------0020";
		levels[71] = "02e104e103w104s102w102s102w1--------00s0----04e005e103w004w0----04n005e103w001w0--------------------0033";
		levels[72] = "04e103e003e103e104s003s0----04e004s001n002e1----04n105e104w103s0----04e003n004s004n103e103e104w000n10060";
		levels[73] = "04e1----04e000w0----04n0----05e103w004s004e003w005e003w004w004n003w005e004s002e101e102s105e004w003e10050";
		levels[74] = "04w1------------04n101n1----04e004s003s000e103e005e104w004n000e103e005e104s0----04s1----04n004w004e10060";
		levels[75] = "----04e104s100s1--------04n105e103e104s102e104e104w102e103s104e105e103e103e104w104n104w1----01n0----0020";
		levels[76] = "04e1----04s103s1----04n1----05e105s104s1----04n105s105e104w1--------04n104w1----00e103e001w0--------0025";
		levels[77] = "04e103e003e003e004s104n003w003e003e004w001e005e104s0--------04e004s003s004e004s004n104w000n004n004w10060";
		levels[78] = "----04s0----04e004s000e105e104s004n002e100e105e103s0----01w100e105e104w004e002e1----04w0----04n004w00045";
		levels[79] = "04e005s105e105s1----04n005e105e105e101w000e105e105e105e1----04e004s0----04e004s004n104w0----04n004w10060";
		levels[80] = "02e100s0----01s002w102e103n1----03s102e102s103s1----03n102w102e103n1----03s102e102w100n0----01n002n10010";
		levels[81] = "02s102e102w102s102n100e104e003w004s000w102w104n003w004w002s101e1------------01w102s102e102w102e102s10017";
		levels[82] = "02s102e102w102s102n102e100e0----01w002e102w1----05e1----02s102e100e0----01w002e102s102e102w102e102s10010";
		levels[83] = "02s102w100s103e002n100e104s003n0--------02w103s003s0----02s1----04n005n001w002n102s102e101n002e102s10045";
		levels[84] = "01e004s0----04e001w004e005e103e005e104s003s003s103e003s103s003s003s1----03s103s0----00n0----00n0----0030";
		levels[85] = "00e101w004e001w102e100e104s003n0----02s105s005e005e001w002w100e104n004w0----02e1----------------02s10030";
		levels[86] = "----00s002e1------------04n003e104s0----02w102e102s101n101s1----04e003e100w005e0----01n002n1----00n00030";
		levels[87] = "00e103e001s103e000w102e004e003e004s002e004e004w0----04n004s004w001s100n101s104n004e004w003s004n004s00060";
		levels[88] = "04e103w001s003w004s0----04e105e104s1----00e005e105e105e101w0----00n100n101n003s004n1------------04w00035";
		levels[89] = "----04e003w003e004s0----00n103s000e104w0----03e105e103w004s001e000w103s000s101n001e1----04n004w001n10050";
		levels[90] = "00e104s1--------02w102e104n103e104s002e102s100e001w003s102w102n104e103e104s102e101e104w1--------02n10025";
		levels[91] = "00e004s004e004s0--------05e105e105e101w0----05e105e104w1----00e005e105e102e101w0----04n004w0--------0035";
		levels[92] = "01s000s104e004s004e003s004n004w004n004w004n003e005e104s0----00e103e004w003s0----04e003e004s001n101n10080";
		levels[93] = "04e101w004e103e004s101n0----03s000s003s000n001e004w100n003s004e004s004e004s003s004n104w004n004w004w00055";
		levels[94] = "04e004s0----03s003n004n004w005e104w003s004e004s005e100w103s104n004w005e1----03n000n100n101n101n101n10060";
		levels[95] = "----04e004s004e000w104e005e005e005e001w003s004n004w003s0----03s002s102e104n004s004n103w003e003w004w10090";
		levels[96] = "----02e104e103e104s1----04e105e104w003n003e005e105e003w004w004e104n004w000e004s104n103w003e001w004w10050";
		levels[97] = "04e100s003w100s004s102s103s0----03s002w104e103s003s103s004w102n101n0----00n002e104n101e003w101w004w10060";
		levels[98] = "01s000s1----00s100s0----04n103e004e104w0----00s1----01n1----04e004n103e004s1----05w005e005e001n1----0050";
		levels[99] = "00s101s1----01s005e104n004w105e105e1----00e005e102e105s101w004e005e105s105e104s004n004w000n004n004w00060";
		levels[100] = "--------01s1--------02e103w005e1----02e104e000e104w0--------04n0----------------02s102e102w102e102s10025";
		levels[101] = "----04s1----04e101w100e103s0----03s0--------04n003s104w0------------------------02e102s102s102e102e10030";
		levels[102] = "----------------01w100n104e004s004e004s004e103e105e104w104w103s1----00n0----03n101e003e003w003w004w00050";
		levels[103] = "01s100e003e104s101s1----04e001e105e104s002e102s1----04n004w004e004s001w103e004s004w004n005s003e004w00060";
		levels[104] = "------------------------00e104s1--------04e005e001n105e1----04n005s000e104s1--------04n004w001n1----0040";
		levels[105] = "01s100e004s002e1----04n000w003s102e1----04e103w105e101w0----03s104e102e103s1----04n004w003e104w1----0055";
		levels[106] = "04e005e103w005e104s0----00e005e101w0--------00e005e101w0----02e104n103e104w102e1----01e003w000w0----0060";
		levels[107] = "04e004s0----01s1----03s004n0----04w0----03n000e104s104e101w104n004s100n100n101s105e003w003w003e005e00060";
		levels[108] = "----00s100s100s100s1----04n003w004w003s000s1------------01n103s0----------------01n101n101n101n1----0030";
		levels[109] = "00e104s0----02s102w1----03s002w102e1----00e104w002e1----01w1----04s002e102e1----00e104w0----02s102n10030";
		levels[110] = "04e100s0----00s004s100e005e103e005e101w0----03s005e103s0----00e005e103e005e101w004n001n0----01n004w00099";
		levels[111] = "04e003e003e004s1----03s004e101w100n101n103s003s100s1----03s004n004w004n004w003s003w003e003e003w004w10099";
		levels[112] = "--------00s003e101w000e003e101n0--------02s102e102s102e102n100e003e101e003e104s001n103e000w102e104w00060";
		levels[113] = "04e000w004e103w004s003s002s105e102s103s004n000w003s001e004w0----02n105e102w1--------01e004w1--------0099";
		levels[114] = "04e004s003n0----00s003s004n004s004e104w103s003e004n005e101w103s003e0----04n101w104n003e003e003e100w10060";
		levels[115] = "----04e100s0----------------03s1----02e100e102e103n102e101w102s102e103s102s102n1----01e004w0--------0015";
		levels[116] = "04e003e000w001s0----04n003e005e104w001s0----00e005e103e004w0----00e005e103e001w0--------------------0015";
		levels[117] = "----------------04n1----00s000s000s0----05e105e105e105e105e1----01n001n001n0------------------------0015";
		levels[118] = "00e100w102w101e101w1--------02n1--------02e102s105e102w102e104s0----02s104e004s003n0----02e104n004w00015";
		levels[119] = "04e003w003w004s0----04n000s002e103s003e000e005s103e105e101w004e005e101w003s0----00n001n002e104w0----0020";
		levels[120] = "--------05e1----------------00s1------------00e1----01w1------------03s1----------------01n1--------0010";
		levels[121] = "00e103w004s004e101w1----03e004w003s1------------02e104w0--------03n103s0--------05e100n104n001s1----0006";
		levels[122] = "--------------------00e0------------01e003n1------------03s104n103e103n003e104w1--------------------0003";
		levels[123] = "04e103e103w103e100n003s1----------------03n1------------01s104n103e103e103e104w1--------------------0003";
		levels[124] = "----03w103e101e004e003n102e102n102w102s103s102s102n102w102e100s002s102n102s102s1----02n102s102w1----0007";
		levels[125] = "00s002s102e102w1----02s102n103s102s102w102s102w103s102e102w102s102s103s102s102s1----02n101n102e1----0060";
		levels[126] = "--------------------00s1----------------04n103w102e103e104s1--------03e1----01n1--------------------0020";
		levels[127] = "00s1------------01s103w002w1----02s103w003e002s1----02e103e003w004e103s004s103w004n104w1----04n104w10007";
		levels[128] = "00e103e103s003e104s1----02w1----02s103n104s003e103w103e104n003s102w1------------04n103e103n003e101w10002";

		// Set only after the table is filled; until then CurrentIndexLevel clamps against 0.
		totalLevels = MAX_LEVELS;
	}

	/// <summary>
	/// Builds level number level on the board. The level is stored through CurrentIndexLevel, which
	/// clamps it and updates the level text size, but the string lookups below use the level
	/// argument itself.
	/// </summary>
	public void loadLevel(int level, bool resetLevelTime)
	{
		CurrentIndexLevel = level;
		// One four-character code per base piece.
		string[] data = new string[Board.TOTAL_PIECES_BASE];

// Cell index i takes characters 4i to 4i+3; for level 0, index 1 reads characters 4 to 7, "02e1".
for (int index = 0; index < Board.TOTAL_PIECES_BASE; index++)
{
			data[index] = levels[level].Substring(index * 4, 4);
		}

		// Creates, rotates and seats one piece per cell, in the same order as board.basePieces.
		for (int index = 0; index < Board.TOTAL_PIECES_BASE; index++)
		{
			GameObject piece = null;

			// The first two characters choose the prefab. A void cell "----" matches no case, so
			// piece stays null.
			switch (data[index].Substring(0, 2))
			{
				case "00":
					piece = Instantiate(pieces[0]);
					break;
				case "01":
					piece = Instantiate(pieces[1]);
					break;
				case "02":
					piece = Instantiate(pieces[2]);
					break;
				case "03":
					piece = Instantiate(pieces[3]);
					break;
				case "04":
					piece = Instantiate(pieces[4]);
					break;
				case "05":
					piece = Instantiate(pieces[5]);
					break;
				default:
					break;
			}

			// The third character is a compass letter mapped to a z rotation in 90-degree steps: e
			// 0, n 90, w 180, s 270. The "-" of a void cell matches no branch and leaves the piece
			// untouched.
			var direction = data[index].Substring(2, 1);
			if (direction == "e")
			{ piece.transform.localEulerAngles = new Vector3(0f, 0f, 0f); }
			else if (direction == "n")
			{ piece.transform.localEulerAngles = new Vector3(0f, 0f, 90f); }
			else if (direction == "w")
			{ piece.transform.localEulerAngles = new Vector3(0f, 0f, 180f); }
			else if (direction == "s")
			{ piece.transform.localEulerAngles = new Vector3(0f, 0f, 270f); }

			// Skips void cells, so their base pieces keep whatever sealer they already had.
			if (piece != null)
			{
				// Copies the base's x and y and fixes z at 1 for the piece.
				piece.transform.position = new Vector3(board.basePieces[index].transform.position.x, board.basePieces[index].transform.position.y, 1f);
				// Links the piece to its base and marks it seated, and the next statement links
				// the base back to the piece. readLevel later reads the pieces back through the
				// base's sealer.
				piece.GetComponent<Piece>().onBasePiece = board.basePieces[index].transform;
				piece.GetComponent<Piece>().isSeated = true;
				board.basePieces[index].GetComponent<Base>().sealer = piece;

				// The fourth character is the sealed flag: "1" seals the piece and anything else,
				// such as "0", leaves it unsealed.
				if (data[index].Substring(3, 1) == "1")
				{
					// Sealing is deferred to a coroutine that waits until the piece's own sealer
					// reference is set, rather than setting IsSealed at once.
					StartCoroutine(sealPieces(piece.GetComponent<Piece>()));

				}
			}
		}
		// Resets the static counter on Piece once all pieces for this level have been created.
		Piece.totalOfStartPieces = 0;
		// The timer is reloaded only on request or through the developer flag. Otherwise
		// GameController.actualTime keeps its running value across the reload.
		if(resetLevelTime || developerLevelTrich)
		{
		float time;

		// Reads the four characters after the 100-character map, for example "0020" gives 20f and
		// "0006" gives 6f. A string that is too short or not numeric throws, and the catch falls
		// back to DEFAULT_TIME, 60 seconds.
		try { time = float.Parse(levels[level].Substring(100, 4)); }
		catch { time = DEFAULT_TIME; }
		GameController.actualTime = time;
			developerLevelTrich = false;
		}

		// Old adversities are cleared before the new layout is checked, so state from the previous
		// board cannot carry into the check.
		adversityController.clearAdversities();
		adversityController.check4Adversity();
	}

	/// <summary>
	/// Checks the piece's sealer once per frame and sets IsSealed as soon as it is non-null. If it
	/// never becomes non-null, the coroutine keeps running and the piece stays unsealed.
	/// </summary>
	public IEnumerator sealPieces(Piece piece)
	{
		while (piece.sealer == null) yield return null;
		piece.IsSealed = true;
	}

	/// <summary>
	/// Converts the current game table to a readable string
	/// </summary>
	/// <returns>Return the level as a string</returns>
	public string readLevel()
	{
		// Built in the same 2-digit code, direction letter and seal flag layout that loadLevel
		// parses. It holds only the cell map, with no time field, so loadLevel would fall back to
		// DEFAULT_TIME for it.
		string level = string.Empty;

		for (int index = 0; index < Board.TOTAL_PIECES_BASE; index++)
		{
			// Bases with no sealer are written as the void cell "----".
			if (board.basePieces[index].GetComponent<Base>().sealer != null)
			{
				GameObject piece = board.basePieces[index].GetComponent<Base>().sealer;

				// Unity names an instantiated copy after its prefab plus "(Clone)", so the name
				// match recovers the index loadLevel used. A renamed piece would match none of
				// these checks.
				if (piece.name == pieces[0].name + "(Clone)")
					level += "00";
				else if (piece.name == pieces[1].name + "(Clone)")
					level += "01";
				else if (piece.name == pieces[2].name + "(Clone)")
					level += "02";
				else if (piece.name == pieces[3].name + "(Clone)")
					level += "03";
				else if (piece.name == pieces[4].name + "(Clone)")
					level += "04";
				else if (piece.name == pieces[5].name + "(Clone)")
					level += "05";

				// Uses the world rotation, whereas loadLevel sets the local rotation.
				var angle = piece.transform.rotation;
				// Divides the z angle by 90 and rounds to the nearest quarter turn: 270 gives 3,
				// which becomes "s". 359.9 rounds to 4, and % 4 folds it to 0, which becomes "e".
				var angleset = Mathf.RoundToInt(angle.eulerAngles.z / 90f) % 4;
				switch (angleset)
				{
					case 0:
						level += "e";
						break;
					case 1:
						level += "n";
						break;
					case 2:
						level += "w";
						break;
					case 3:
						level += "s";
						break;
					default:
						break;
				}

				// Writes the seal flag loadLevel reads from the fourth character, "1" for sealed
				// and "0" otherwise.
				if (piece.GetComponent<Piece>().IsSealed)
					level += "1";
				else level += "0";
			}
			else level += "----";
		}

		// For a fully populated board this is 25 cells of four characters, 100 characters in all.
		return level;
	}
	#endregion
}
