/*
 * Holds the game's translated messages and sprite sets as static state that every scene reads, and
 * swaps them when a language is chosen. Awake fills three parallel string tables, one per
 * language, then restores the saved choice from PlayerPrefs through setLanguage. setLanguage
 * stores the choice and calls changeLanguageGame, which copies the matching table into gameText
 * and loads that language's button and label sprites from Resources. In the "Game" scene it also
 * puts those sprites on the scene's renderers and restarts the game controller. The setLanguageTo
 * methods are parameterless wrappers around setLanguage.
 */
using UnityEngine;

public class Language : MonoBehaviour {

	/// <summary>
	/// Scene renderers set in the inspector and read only in the "Game" scene; gameButtonsImage
	/// needs at least 18 entries, or the refresh throws IndexOutOfRangeException.
	/// </summary>
	public SpriteRenderer[] gameButtonsImage;
	/// <summary>
	/// Needs at least 4 entries for the label refresh in the "Game" scene.
	/// </summary>
	public SpriteRenderer[] gameLabelsImage;
	/// <summary>
	/// Length of every message table and the loop bound for copying, so valid message ids are 0 to
	/// 54.
	/// </summary>
	public const short TOTAL_MESSAGES = 55;

    /// <summary>
    /// The ToString names, not the numbers, are what gets saved under "DZPLanguage", so renaming a
    /// member stops old saves from matching.
    /// </summary>
    public enum LANG{prt=0, eng, jpn, none};
	/// <summary>
	/// Static, so the choice outlives scene loads and all instances share it; none means no
	/// language has been applied.
	/// </summary>
	public static LANG lang = LANG.none;

	/// <summary>
	/// Starts empty and is replaced by Resources.LoadAll; the index of each sprite follows the
	/// order LoadAll returns.
	/// </summary>
	public static Sprite[] gameResourceButtonsImage = new Sprite[]{};
	public static Sprite[] gameResourceLabelsImage = new Sprite[]{};

	/// <summary>
	/// The three tables are parallel: the same index is the same message in each language.
	/// </summary>
	public static string[] gamePrt = new string[TOTAL_MESSAGES];
	public static string[] gameEng = new string[TOTAL_MESSAGES];
	public static string[] gameJpn = new string[TOTAL_MESSAGES];
	/// <summary>
	/// Active table read by other code; it is overwritten element by element, so anything holding
	/// this array sees the new language.
	/// </summary>
	public static string[] gameText = new string[TOTAL_MESSAGES];

	
	/// <summary>
	/// Every new instance rewrites all static tables with the same values before restoring the
	/// saved language.
	/// </summary>
	void Awake(){
		
		// Adding a message means filling all three tables and raising TOTAL_MESSAGES; otherwise
		// writing an index past it throws IndexOutOfRangeException here.
		gamePrt[0] = "/BEM VINDO//AO JOGO !";
		gameEng[0] = "/WELLCOME//TO GAME !";
		gameJpn[0] = "/GĒMU/E/YŌKOSO!";
		
		gamePrt[1] = "";
		gameEng[1] = "";
		gameJpn[1] = "";
		
		gamePrt[2] = "???";
		gameEng[2] = "???";
		gameJpn[2] = "???";
		
		gamePrt[3] = "ACABOU O/TEMPO !//TENTE/NOVAMENTE";
		gameEng[3] = "/TIME OVER!//TRY AGAiN!";
		gameJpn[3] = "JIKAN O KAKETE./MŌICHIDO/YARiNAOSHITE/KUDASAI.";
		
		gamePrt[4] = "//! ACABOU !";
		gameEng[4] = "//! ENDED !";
		gameJpn[4] = "//SAISHŪTEKiNI";
		
		gamePrt[5] = "/VOCE TEM QUE/CONECTAR/TODAS AS PECAS";
		gameEng[5] = "/YOU HAVE TO//CONNECT ALL PIECES";
		gameJpn[5] = "SUBETE/NO/BUBUN O/SETSUZOKU/SHIMASU.";

		gamePrt[6] = "/OK!/LEVEL/CONCLUiDO!";
		gameEng[6] = "/YES!/LEVEL/COMPLETED!";
		gameJpn[6] = "/FURU//REBERU!";

		gamePrt[7] = "";
		gameEng[7] = "";
		gameJpn[7] = "";
		
		gamePrt[8] = "";
		gameEng[8] = "";
		gameJpn[8] = "";

		gamePrt[9] = "MEMORIA DO JOGO/LIMPA !//SEM CONTiNUES";
		gameEng[9] = "GAME MEMORY/CLEANED!//NO MORE CONTiNUE";
		gameJpn[9] = "TŌROKU OFUGĒMU. TSUDZUKE NASHI.";

		gamePrt[10] = "toques:";
		gameEng[10] = "moves:";
		gameJpn[10] = "ido:";
		
		gamePrt[11] = "t. gasto:";
		gameEng[11] = "elapsed:";
		gameJpn[11] = "jikan:";
		
		gamePrt[12] = "reveses:";
		gameEng[12] = "fatalities:";
		gameJpn[12] = "chishi:";
		
		gamePrt[13] = "BEM ViNDO,";
		gameEng[13] = "WELLCOME,";
		gameJpn[13] = "YOKOSO,";
		
		gamePrt[14] = "FRALDINHA!";
		gameEng[14] = "SMALL DIAPER!";
		gameJpn[14] = "CHISANA OMUTSU!";
		
		gamePrt[15] = "ALCANCE O NiVEL 20.";
		gameEng[15] = "REACHES LEVEL 20.";
		gameJpn[15] = "REBERU 20 NI TŌTATSU.";
		
		gamePrt[16] = "MUITO BOM,";
		gameEng[16] = "VERY GOOD,";
		gameJpn[16] = "HIJO NI YOIDESU,";
		
		gamePrt[17] = "ESCOTEIRO VERDE!";
		gameEng[17] = "GREEN SCOUT!";
		gameJpn[17] = "SUKAUTOGURiN!";
		
		gamePrt[18] = "VA PARA O NIVEL 40.";
		gameEng[18] = "GO TO LEVEL 40.";
		gameJpn[18] = "REBEru 40 ni susumimaSU.";
		
		gamePrt[19] = "PRONTO PARA CORRER,";
		gameEng[19] = "READY TO RUN,";
		gameJpn[19] = "JikkO suru junbi ga dekite,";
		
		gamePrt[20] = "PENA VERMELHA?";
		gameEng[20] = "RED BIRD?";
		gameJpn[20] = "AKAI TORI?";
		
		gamePrt[21] = "NIVEL 60, VAM'BORA!";
		gameEng[21] = "60, Here We GO!";
		gameJpn[21] = "REBERU 60, SA!";
		
		gamePrt[22] = "iNCRIVEL,";
		gameEng[22] = "AMAZiNG,";
		gameJpn[22] = "SUBARASHIDESU,";
		
		gamePrt[23] = "FAIXA ROXA!";
		gameEng[23] = "PURPLE STRIP!";
		gameJpn[23] = "MURAsaKiiRO no BEruto!";
		
		gamePrt[24] = "ARREBENTA PARA 80!";
		gameEng[24] = "BEAT'EM n GO 2 80!";
		gameJpn[24] = "wareware wa 80 ni ikimasu.";

		gamePrt[25] = "ALTAS HABILIDADES,";
		gameEng[25] = "SUPERIOR SKILLS,";
		gameJpn[25] = "SUGURETA SUKIRU,";

		gamePrt[26] = "CABEÇORRA MARROM!";
		gameEng[26] = "BIG BROWN HEAD!";
		gameJpn[26] = "BIGGUBURAUNHEDDO!";

		gamePrt[27] = "AGUENTA IR PARA 100?";
		gameEng[27] = "CAN YOU GO TO 100?";
		gameJpn[27] = "100 DEKIMASU KA?";

		gamePrt[28] = "AGORA E PARA VALER,";
		gameEng[28] = "It'S FOR REAl NOW,";
		gameJpn[28] = "IMA KAISHI,";

		gamePrt[29] = "NiNJA NEGRO!";
		gameEng[29] = "SHADOW NiNJA!";
		gameJpn[29] = "KURO NiNJA!";

		gamePrt[30] = "TERMiNE TUDO NA 119.";
		gameEng[30] = "FINISH ON 119.";
		gameJpn[30] = "119 DE SHURYO.";

		gamePrt[31] = "Você NÃO é NORMAL,";
		gameEng[31] = "U'RE ALIEN,";
		gameJpn[31] = "BETSU no WAKUSEI kara,";

		gamePrt[32] = "PRODIGIO BRANCO!";
		gameEng[32] = "WHITE  PRODIGY!";
		gameJpn[32] = "SHIRO TENSAI!";

		gamePrt[33] = "CONSEGUE CONTiNUAR?";
		gameEng[33] = "CAN YOU GO ON?";
		gameJpn[33] = "UE NI IKIMASU KA?";
		
		gamePrt[34] = "";
		gameEng[34] = "";
		gameJpn[34] = "";

		gamePrt[35] = "";
		gameEng[35] = "";
		gameJpn[35] = "";
		
		gamePrt[36] = "TERMiNADAS/TODAS!//VOCE E/NOTAVEL!";
		gameEng[36] = "YOU/FiNISHED ALL!//YOU'RE/AMAZiNG!";
		gameJpn[36] = "ANATA WA/SUBETE SHURYO/SHIMASHITA!/ANATA/SUBARASHIDESU!";
		
		gamePrt[37] = "/PRODUZIDO POR//TorviRo";
		gameEng[37] = "/PRODUCED BY//TorviRo";
		gameJpn[37] = "/TorviRo/NI YOTTE/SEISEI AS";
		
		gamePrt[38] = "/PROGRAMACAO//PAULO TAVARES";
		gameEng[38] = "/GAME PROGRAMER//PAULO TAVARES";
		gameJpn[38] = "/GEMUPUROGURAMA//PAULO TAVARES";
		
		gamePrt[39] = "/MUSICAS//NOBODY's/ORCHESTRA";
		gameEng[39] = "/GAME MUSICS//NOBODY's/ORCHESTRA";
		gameJpn[39] = "/ONGAKU//NOBODY's/ORCHESTRA";
		
		gamePrt[40] = "/REVISAO MUSICAL//BEATRIZ SOUZA";
		gameEng[40] = "/MUSIC REVIEWER//BEATRIZ SOUZA";
		gameJpn[40] = "/ONGAKU REBYU//B. SOUZA";
		
		gamePrt[41] = "TODAS AS MUSICAS/SAO REGISTRADAS/E/PROTEGIDAS POR/LEIS ESPECIFICAS";
		gameEng[41] = "ALL MUSICS/ARE REGISTRED/N/PROTECTED BY/ESPECIFIC LAW";
		gameJpn[41] = "SUBETE NO/KYOKU WA/HORITSU DE/HOGO SA RETE/IMASU";
	
		gamePrt[42] = "/ARTE//PAULO TAVARES";
		gameEng[42] = "/GAME ARTS//PAULO TAVARES";
		gameJpn[42] = "/ATO//PAULO TAVARES";
		
		gamePrt[43] = "SUPORTE DE/HARDWARE e/SOFTWARE//CARLOS MENDES";
		gameEng[43] = "HARDWARE n/SOFTWARE SUPPORT//CARLOS MENDES";
		gameJpn[43] = "HADOU~EA TO/SOFUTO~EA/SAPOTO//CARLOS MENDES";
		
		gamePrt[44] = "TESTEs ALFA//MARINA SOUZA/TIAGO nomadex";
		gameEng[44] = "ALPHA TESTERs//MARINA SOUZA/TIAGO nomadex";
		gameJpn[44] = "ARUFATESUTA//M. SOUZA/TIAGO nomadex";
		
		gamePrt[45] = "ADMiNISTRADOR/DE ATIVIDADES//ODAIR FONTANA";
		gameEng[45] = "ACTIVITY/MANAGER//ODAIR FONTANA";
		gameJpn[45] = "KATSUDO/KANRISHA//ODAIR FONTANA";
		
		gamePrt[46] = "TESTEs BETA//RENATO P./IGOR BASTOS/MATEUS TAVARES";
		gameEng[46] = "BETA TESTERS//RENATO P./IGOR BASTOS/MATEUS TAVARES";
		gameJpn[46] = "BETATESUTA//RENATO P./IGOR BASTOS/MATEUS TAVARES";
		
		gamePrt[47] = "/SAMUEL FERRAZ/NELSON KRAMER/BRUNO TXZ/FABIO";
		gameEng[47] = "/SAMUEL FERRAZ/NELSON KRAMER/BRUNO TXZ/FABIO";
		gameJpn[47] = "/SAMUEL FERRAZ/NELSON KRAMER/BRUNO TXZ/FABIO";
		
		gamePrt[48] = "/LETICIA PRADO/VINICIUS ARRUDA/ANSELMO/YARA";
		gameEng[48] = "/LETICIA PRADO/VINICIUS ARRUDA/ANSELMO/YARA";
		gameJpn[48] = "/LETICIA PRADO/VINICIUS ARRUDA/ANSELMO/YARA";
		
		gamePrt[49] = "DEDICADO A//GERALDO JR/e/OTAVIO SOUZA";
		gameEng[49] = "DEDICATION//GERALDO JR/and/OTAVIO SOUZA";
		gameJpn[49] = "KENSHiN//GERALDO JR//OTAVIO SOUZA";
		
		gamePrt[50] = "AGRADECIMENTOS A//SILVIA/RODRIGO/CLARA";
		gameEng[50] = "SPECIAL THANKS//SILVIA/RODRIGO/CLARA";
		gameJpn[50] = "tokubetsuna KANSHA//SILVIA/RODRIGO/CLARA";

		gamePrt[51] = "/CLARiNHA,//AMO TE!";
		gameEng[51] = "/LITTLE CLARA//I LOVE 'U!";
		gameJpn[51] = "/SUKOSHI CLARA,/WATASHI WA/ANATA O AISHITE!";

		gamePrt[52] = "/OBRIGADO/POR/JOGAR!";
		gameEng[52] = "/THANKS/FOR/PLAYiNG!";
		gameJpn[52] = "/ENSO/O/ARIGATO!";
		
		gamePrt[53] = "//'nao nos devemos/queixar senao de/nos mesmos.'";
		gameEng[53] = "//'we should not/blame someone./just ourselves.'";
		gameJpn[53] = "/'watashitachi wa dare/o semerubekide/wa arimasen./chodo jibun jishin.'";

		gamePrt[54] = "";
		gameEng[54] = "";
		gameJpn[54] = "";

		// Reset first. If the key is missing or holds an unknown name (including "none"), no
		// branch runs, so gameText keeps its earlier contents, which are nulls on first launch.
		lang = LANG.none;
		if (PlayerPrefs.HasKey ("DZPLanguage")) {
			string lng = PlayerPrefs.GetString("DZPLanguage");
			// setLanguage writes the same value back to PlayerPrefs and, in the "Game" scene, also
			// restarts the game controller.
			if (lng.Equals(LANG.prt.ToString())) setLanguage(LANG.prt);
			else if (lng.Equals(LANG.jpn.ToString())) setLanguage(LANG.jpn);
			else if (lng.Equals(LANG.eng.ToString())) setLanguage(LANG.eng);
		}
		
	}

	
	/// <summary>
	/// For LANG.none no branch matches, so sprites and text stay as they were, but the scene
	/// refresh and both lookups below still run.
	/// </summary>
	void changeLanguageGame(){

		if (lang == LANG.eng){
			// LoadAll returns every sprite under a Resources folder of that name; each language
			// has its own pair of folders.
			gameResourceButtonsImage = Resources.LoadAll<Sprite>("ButtonsEng");
			gameResourceLabelsImage = Resources.LoadAll<Sprite>("LabelsEng");
			for(int i = 0; i < TOTAL_MESSAGES; i++) gameText[i] = gameEng[i];
		}
		else if (lang == LANG.prt) { 
			gameResourceButtonsImage = Resources.LoadAll<Sprite>("ButtonsPrt");
			gameResourceLabelsImage = Resources.LoadAll<Sprite>("LabelsPrt");
			for(int i = 0; i < TOTAL_MESSAGES; i++) gameText[i] = gamePrt[i];
		}
		else if (lang == LANG.jpn){ 
			gameResourceButtonsImage = Resources.LoadAll<Sprite>("ButtonsJpn");
			gameResourceLabelsImage = Resources.LoadAll<Sprite>("LabelsJpn");
			for(int i = 0; i < TOTAL_MESSAGES; i++) gameText[i] = gameJpn[i];
		}

		// Application.loadedLevelName is the name of the currently loaded scene.
		if (Application.loadedLevelName.Equals ("Game")){// refresh the game screen sprites
			this.gameButtonsImage[  0].sprite = gameResourceButtonsImage[ 0];
			this.gameButtonsImage[  1].sprite = gameResourceButtonsImage[ 1];
			this.gameButtonsImage[  2].sprite = gameResourceButtonsImage[ 2];
			// Music toggle buttons swap between two sprites held in their own component, so both
			// toggles at slots 3 and 4 get resource sprites 3 and 4 instead of a single sprite.
			this.gameButtonsImage[ 3].gameObject.GetComponent<GUIGCButtonMusicToggle>().sprite[0] = gameResourceButtonsImage[ 3];
			this.gameButtonsImage[ 3].gameObject.GetComponent<GUIGCButtonMusicToggle>().sprite[1] = gameResourceButtonsImage[ 4];
			this.gameButtonsImage[ 4].gameObject.GetComponent<GUIGCButtonMusicToggle>().sprite[0] = gameResourceButtonsImage[ 3];
			this.gameButtonsImage[ 4].gameObject.GetComponent<GUIGCButtonMusicToggle>().sprite[1] = gameResourceButtonsImage[ 4];
			this.gameButtonsImage[  5].sprite = gameResourceButtonsImage[ 5];
			this.gameButtonsImage[  6].sprite = gameResourceButtonsImage[ 6];
			this.gameButtonsImage[  7].sprite = gameResourceButtonsImage[ 7];
			this.gameButtonsImage[  8].sprite = gameResourceButtonsImage[ 8];
			this.gameButtonsImage[  9].sprite = gameResourceButtonsImage[ 9];
			this.gameButtonsImage[ 10].sprite = gameResourceButtonsImage[10];
			this.gameButtonsImage[ 11].sprite = gameResourceButtonsImage[11];
			this.gameButtonsImage[ 12].sprite = gameResourceButtonsImage[12];
			this.gameButtonsImage[ 13].sprite = gameResourceButtonsImage[13];
			// The continue button also takes two sprites, 14 and 15. From here resource indices
			// run one ahead of slot indices, so slot 15 takes 16 and slot 17 takes 18. The button
			// folder therefore needs at least 19 sprites.
			this.gameButtonsImage[ 14].gameObject.GetComponent<GUIISButtonGameContinue>().sprite[0] = gameResourceButtonsImage[14];
			this.gameButtonsImage[ 14].gameObject.GetComponent<GUIISButtonGameContinue>().sprite[1] = gameResourceButtonsImage[15];
			this.gameButtonsImage[ 15].sprite = gameResourceButtonsImage[16];
			this.gameButtonsImage[ 16].sprite = gameResourceButtonsImage[17];
			this.gameButtonsImage[ 17].sprite = gameResourceButtonsImage[18];

            // The label folder needs at least 4 sprites.
            this.gameLabelsImage[0].sprite = gameResourceLabelsImage[0];
            this.gameLabelsImage[1].sprite = gameResourceLabelsImage[1];
            this.gameLabelsImage[2].sprite = gameResourceLabelsImage[2];
            this.gameLabelsImage[3].sprite = gameResourceLabelsImage[3];
        }

        // The empty catch absorbs the exception when this object or component is not in the
        // current scene, so the call only has an effect in scenes that contain it.
        try {
            GameObject.Find("BaseButtonBackGround_04").GetComponent<GUIBaseButtonBackGroundStatus>().translate();
        } catch { }

        try {
			// OnEnable is called directly to make that component run its setup again with the new
			// text.
			GameObject.Find("GUIInterfaceSelect").GetComponent<UIInterfaceSelect>().OnEnable();
		} catch {}

	}

	/// <summary>
	/// Order matters: the static choice is set and saved first, then text and sprites are reloaded,
	/// and only then is the controller restarted so it reads the new values.
	/// </summary>
	public void setLanguage(Language.LANG l){
		lang = l;
		PlayerPrefs.SetString("DZPLanguage", lang.ToString());
		// Logs to the Unity console.
		print ("Change language to: '"+lang+"'");

		changeLanguageGame();

		// Start is called directly to rebuild game state with the new language; other scenes only
		// get the refreshes in changeLanguageGame.
		if (Application.loadedLevelName.Equals ("Game"))
			GameReference.gameController.Start();
	}

	public void setLanguageToEnglish(){
		this.setLanguage (LANG.eng);
	}
	public void setLanguageToJaponese(){
		this.setLanguage (LANG.jpn);
	}
	
	public void setLanguageToPortuguese (){
		this.setLanguage (LANG.prt);
	}

	/// <summary>
	/// Saves "none" and leaves the current text and sprites as they were; on the next Awake that
	/// value matches no language, so lang stays none.
	/// </summary>
	public void setLanguageToNone (){
		this.setLanguage (LANG.none);
	}

	void Start(){}
}
