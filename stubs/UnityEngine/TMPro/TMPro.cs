// Stands in for TextMesh Pro's text components: they hold their text, colour and alignment and draw nothing.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { Left = 513, Center = 514, Right = 516 }

	public abstract class TMP_Text : MaskableGraphic
	{
		[SerializeField] string m_text = "";
		[SerializeField] TextAlignmentOptions m_textAlignment = TextAlignmentOptions.Left;
		public virtual string text { get { return m_text; } set { m_text = value; } }
		public TextAlignmentOptions alignment { get { return m_textAlignment; } set { m_textAlignment = value; } }
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
