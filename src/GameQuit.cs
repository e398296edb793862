using UnityEngine;

/// <summary>
/// Calls the facade's Init on wake and its OnQuit when Backspace is pressed.
/// </summary>
public class GameQuit : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		TaltetixFacade.Instance.Init();	
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Backspace)){
			TaltetixFacade.Instance.OnQuit();
		}
	}
}
