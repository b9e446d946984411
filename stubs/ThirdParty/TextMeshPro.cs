// Stand-in for TextMesh Pro's 3D text component (TMPro.TextMeshPro): holds its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        [SerializeField] string m_text = "";
        public string text { get { return m_text; } set { m_text = value; } }
    }
}
