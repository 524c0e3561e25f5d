// Stand-in for PigeonCoopToolkit Better Trails: a trail that only records whether it emits.
namespace PigeonCoopToolkit.Effects.Trails
{
    public abstract class TrailRenderer_Base : UnityEngine.MonoBehaviour
    {
        public bool Emit;

        public void ClearSystem(bool emitState) { Emit = emitState; }
    }

    public class SmokePlume : TrailRenderer_Base { }
}
