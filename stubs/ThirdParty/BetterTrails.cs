// Stand-in for PigeonCoopToolkit Better Trails: a trail that only records whether it emits and how often it was cleared.
namespace PigeonCoopToolkit.Effects.Trails
{
    public abstract class TrailRenderer_Base : UnityEngine.MonoBehaviour
    {
        public bool Emit;
        public int Clears;

        public void ClearSystem(bool emitState) { Clears++; Emit = emitState; }
    }

    public class SmokePlume : TrailRenderer_Base { }
}
