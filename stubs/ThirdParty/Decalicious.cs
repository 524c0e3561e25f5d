// Stand-in for Decalicious (ThreeEyedGames): a decal reduced to its fade value.
namespace ThreeEyedGames
{
    public class Decal : UnityEngine.MonoBehaviour
    {
        public float Fade = 1f;
    }
}
