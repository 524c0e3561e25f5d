// Stand-in for TextMesh Pro (TMPro): a text graphic whose text is kept as set.
namespace TMPro
{
    public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public virtual string text { get; set; }
    }

    public class TextMeshPro : TMP_Text { }
}
