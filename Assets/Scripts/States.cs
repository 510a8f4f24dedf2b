/*
 * Named states: SlingShot cycles Idle, UserPulling, BirdFlying; GameManager.Start sets Playing.
 */
namespace Assets.Scripts
{
    public enum BirdState
    {
        BeforeThrown,
        Thrown
    }

    public enum SlingShotState
    {
        Idle,
        UserPulling,
        BirdFlying
    }

    public enum GameState
    {
        Start,
        Playing
    }
}
