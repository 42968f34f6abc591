/*
 * Keeps the last awakened instance in a static field and across scene loads, and maps level
 * numbers to mission settings: getMission reads index level - 6, so level 6 gets missions[0].
 */
using UnityEngine;

public class MissionManager : MonoBehaviour {

    /*****SINGLETON******/
    public static MissionManager Instance;
    public MissionTemplate[] missions;

    void Awake() {
        Instance = this;
        DontDestroyOnLoad(this);
    }

    public MissionTemplate getMission(int level) {
        return missions[level - 6];
    }
    /*****SINGLETONEND******/

    void Start() {

    }
}

[System.Serializable]
public class MissionTemplate {
    public float TimeToComplete = 120f;
    public int MaxMoves = 40;
    public int[] numToGet = new int[9];
    public int boardWidth = 4;
    public int boardHeight = 4;
    public float size = 4f;
    /// <summary>
    /// Range limits this to 1 through 9 in the Inspector, matching the nine slots of numToGet.
    /// </summary>
    [Range(1, 9)]
    public int NumOfActiveType = 4;
}
