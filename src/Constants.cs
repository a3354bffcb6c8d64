using UnityEngine;

public class Constants : MonoBehaviour 
{
	/// <summary>
	/// Used as PlayerPrefs flag values. GetInt returns 0 for a missing key, so a flag never saved
	/// reads as FALSE.
	/// </summary>
	public static readonly int FALSE = 0;
	public static readonly int TRUE = 1;
	//Tempos baseados para cada level, onde primeira dimenção é o mundo.
	public static readonly int[,,] LEVELS_TIME = new int[,,] { { {10,15,20}, {15,20,25} ,{30,35,40},
															{10,15,20}, {20,25,30} , {8,13,18},
															{30,35,40}, {30,35,40}, {18,23,27},
															{20,25,30}, },
															{{30,35,40}, {30,35,40}, {25,30,35},
															{25,30,35}, {35,40,45}, {37,42,47},
															{45,55,65}, {77,88,99}, {25,30,35},
															{25,30,35}}
															};
	
	/// <summary>
	/// LEVELS_TIME above is shaped [MAX_WORLD, MAX_LEVEL_PER_WORLD, 3]: 2 worlds of 10 levels with
	/// three times each. Changing these counts means reshaping that table.
	/// </summary>
	public static readonly int MAX_WORLD = 2; // GALAXIAS
	public static readonly int MAX_LEVEL_PER_WORLD = 10;//PHASE (10X10)
	
	//Pra galaxia 1
	public static readonly Vector3[] LEVEL_MAP_STARS_POSITION = {new Vector3(-3.825087f,0,0.2317193f),
									new Vector3(-1.188558f,0,0.361398f),
									
									new Vector3(0.2090494f,0,2.393399f),

									new Vector3(1.117358f,0,0.361398f),
									new Vector3(3.588939f,0,0.3137984f),

									new Vector3(1.840649f,0,-1.623938f),
									new Vector3(2.400263f,0,-2.909747f),
									
									new Vector3(-0.004647255f,0,-2.390029f),
									
									new Vector3(-2.637654f,0,-3.116554f),
									new Vector3(-2.143399f,0,-1.657215f)};
									
	//Varaiveis de PlayerPrefs
	public static readonly string RSC_STR_LEVEL_THREE_STAR = "estrelinha_difuse_prata";
	/// <summary>
	/// PlayerPrefs keys. Renaming one makes values already saved on a device unreachable.
	/// </summary>
	public static readonly string SAVE_CUTSCENE01_VIEWED = "SAVE_CUTSCENE01_VIEWED";
	public static readonly string SAVE_CURRENT_GALAXY = "SAVE_CURRENT_GALAXY";
	
	
	// Se jogador não termimar level nesse tempo, ele perde o level.
	public static readonly int END_LEVEL_TIME = 30;
	
	//Tempo que cada aceleração dura para o game music.
	public static readonly int END_LEVEL_TIME_ACCELERATION_SONG = 10;
	//Tempo de count down de inicio do jogo
	public static readonly float INITIAL_COUNT_DOWN_TIME = 3;//normal is three
	
	
	/*
	 * Ingame talk
	 */
	 
	public static readonly int IGM_BUTTON_WIDTH = 270;
	/// <summary>
	/// In-game menu sizes and positions are pixels on the 1024x768 reference screen below.
	/// MenuIngamePopup scales them by the screen/reference ratios.
	/// </summary>
	public static readonly int IGM_BUTTON_HEIGHT = 126;
	public static readonly int IGM_TRYAGAIN_BUTTON_INITIAL_POSITION_X = 163;
	public static readonly int IGM_TRYAGAIN_BUTTON_INITIAL_POSITION_Y = 300;
	public static readonly int IGM_VICTORY_BUTTON_INITIAL_POSITION_X = 220;
	public static readonly int IGM_VICTORY_BUTTON_INITIAL_POSITION_Y = 550;
	
	// SCREEN CONSTANTS
	
	public static readonly int DEFAULT_IPHONE_SCREEN_WIDTH_RETINA = 960;
	public static readonly int DEFAULT_IPHONE_SCREEN_HEIGHT_RETINA = 640;
	
	/// <summary>
	/// Reference resolution for menu scaling. The ratio is Screen.width / 1024, so a 2048-wide
	/// screen gives 2.0.
	/// </summary>
	public static readonly int DEFAULT_IPAD_SCREEN_WIDTH = 1024;
	public static readonly int DEFAULT_IPAD_SCREEN_HEIGHT = 768;
}
