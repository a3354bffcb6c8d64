/*
 * Stores an unlock state per world and level in a fixed 2x10 table with 0-based indices. A world
 * counts as cleared when none of its levels is in the plain unlocked state, so locked and medal
 * levels both pass. Indices out of range throw.
 */
using UnityEngine;

public class LevelManager {
	
	public const int UNLOCK_STATE_LOCKED = 0;
	public const int UNLOCK_STATE_UNLOCKED = 1;
	public const int UNLOCK_STATE_BRONZE = 2;
	public const int UNLOCK_STATE_SILVER = 3;
	public const int UNLOCK_STATE_GOLD = 4;
	
	private const int NUMBER_OF_WORLDS = 2;
	private const int LEVELS_PER_WORLD = 10;
	private int[,] unlockState;
	
	public LevelManager() {
		unlockState = new int[NUMBER_OF_WORLDS,LEVELS_PER_WORLD];
	}
	
	public void SetUnlockState(int world, int level, int state) {
		unlockState[world, level] = state;
	}
	
	public int GetUnlockState(int world, int level) {
		return unlockState[world, level];
	}
	
	public bool IsWorldCleared(int world) {
		bool result = true;
		for(int i=0; i<LEVELS_PER_WORLD; i++) {
			if(unlockState[world, i]==UNLOCK_STATE_UNLOCKED) {
				result = false;
			}
		}
		return result;
	}
}
