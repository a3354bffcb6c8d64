/*
 * Reads saved scores from PlayerPrefs and medal times from Constants to decide unlocks: a level
 * opens when the one before it has a saved score above 0 that is no more than that level's bronze
 * time.
 */
using UnityEngine;

public class Util {
	
	public static float getLevelScore(string levelName) {
		return PlayerPrefs.GetFloat(levelName+"-score");
	}
	
	public static float getGoldTime(int world, int level) {
		return getLevelTime(world, level, 0);
	}
	
	public static float getSilverTime(int world, int level) {
		return getLevelTime(world, level, 1);
	}
	
	public static float getBronzeTime(int world, int level) {
		return getLevelTime(world, level, 2);
	}
	
	private static float getLevelTime(int world, int level, int medal) {
		if(world<1 || world>Constants.MAX_WORLD || level<1 || level>Constants.MAX_LEVEL_PER_WORLD) {
			return 0;
		}
		return Constants.LEVELS_TIME[world-1, level-1, medal];
	}
	
	public static bool isLevelUnlock(int galaxy, int level) {
		if(galaxy==1 && level==1) {
			return true;
		}
		// Level 1 of galaxy 2 looks back to the last level of galaxy 1; a score of 0 unlocks
		// nothing.
		int previousWorld = level==1 ? galaxy-1 : galaxy;
		int previousLevel = level==1 ? Constants.MAX_LEVEL_PER_WORLD : level-1;
		float previousLevelScore = getLevelScore(string.Format("World{0:D2}-Level{1:D2}", previousWorld, previousLevel));
		return previousLevelScore > 0 && previousLevelScore <= getBronzeTime(previousWorld, previousLevel);
	}
	
	public static bool isGalaxyUnlock(int galaxy) {
		return galaxy==1 || isLevelUnlock(galaxy, 1);
	}
}
