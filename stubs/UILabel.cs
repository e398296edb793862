// Stand-in for NGUI's UILabel, an Asset Store package that no registry serves: the text and colour
// that the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color;
}
