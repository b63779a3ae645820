// Stand-in for the EasyFontTextMesh text renderer: it keeps the text; the host shows it.
using UnityEngine;

public class EasyFontTextMesh : Component
{
    public string Text = "";
}
