// Stand-in for the maker's platform facade (an ad banner and the quit), an ad service that is not
// rebuilt: it only records what it was asked, and quits through Application.Quit.
using UnityEngine;

public class TaltetixFacade {
	public static TaltetixFacade Instance = new TaltetixFacade();
	public bool started;
	public bool bannerClosed;

	public void Init() {
		started = true;
	}

	public void CloseBanner() {
		bannerClosed = true;
	}

	public void OnQuit() {
		Application.Quit();
	}
}
