// Stand-in for NGUI's UILabel: a label that holds its text.
public class UILabel : UnityEngine.MonoBehaviour
{
    public string text;
}
