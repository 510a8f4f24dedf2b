using UnityEngine;
using Assets.Scripts;

public class GameManager : MonoBehaviour
{
    // Read by CameraMove, which pans only while the game is playing
    public static GameState CurrentGameState = GameState.Start;

    // Use this for initialization
    void Start()
    {
        CurrentGameState = GameState.Playing;
    }
}
